namespace TeldeNix.Hepler
{
    /// <summary>
    /// 오류 보고 메일에 넣을 가게 정보. ACTIVE 수신시 채워진다.
    /// </summary>
    internal static class MailContent
    {
        public static string StoreID { get; set; }

        public static string StoreName { get; set; }

        public static string StoreTelNumber { get; set; }

        public static string OwnerID { get; set; }
    }
}
