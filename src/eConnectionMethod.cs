/*
 * Selects a connection transport, and none, value 0, is the enum's default.
 */
namespace BELMEVEL.Analytics
{
    public enum eConnectionMethod
    {
        none = 0,
        http = 1,
        nettcp = 2
    }
}
