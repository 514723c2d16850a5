namespace RendaTo.Model
{
    /// <summary>
    /// Named values of the enums that the form compares against.
    /// </summary>
    public static class GetValueFromEnum
    {
        public static class DiApiConnectMethod
        {
            /// <summary>
            /// The "Default" entry: the add-on's own connection method, stored as no marker file.
            /// </summary>
            public const DiApiConnectionMethod Default = DiApiConnectionMethod.Cookie;
        }
    }
}
