/*
 * Names two database kinds: MsSql is 1, so Hana is 2.
 */
namespace DiApiConnectionHelper.Model
{
    public enum DiApiServerInfoDbType
    {
        MsSql = 1,
        Hana
    }
}
