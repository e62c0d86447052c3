namespace SkinControl
{
    /// <summary>
    /// appSettings 中的键名。
    /// </summary>
    public static class KeyNames
    {
        /// <summary>
        /// 联系按钮打开的链接。
        /// </summary>
        public const string QQ_URL = "QQ_URL";
    }
}
