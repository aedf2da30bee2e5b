namespace TeldeNix.Hepler
{
    /// <summary>
    /// 영수증 프린터 제어 코드(ESC/POS)
    /// </summary>
    internal static class PrintCommand
    {
        /// <summary>
        /// 왼쪽 정렬 (ESC a 0)
        /// </summary>
        public const string AlignLeft = "\u001Ba\u0000";

        /// <summary>
        /// 가운데 정렬 (ESC a 1)
        /// </summary>
        public const string AlignCenter = "\u001Ba\u0001";

        /// <summary>
        /// 오른쪽 정렬 (ESC a 2)
        /// </summary>
        public const string AlignRight = "\u001Ba\u0002";

        /// <summary>
        /// 굵게 (ESC E 1)
        /// </summary>
        public const string BoldOn = "\u001BE\u0001";

        /// <summary>
        /// 굵게 해제 (ESC E 0)
        /// </summary>
        public const string BoldOff = "\u001BE\u0000";

        /// <summary>
        /// 흑백 반전 (GS B 1)
        /// </summary>
        public const string ReverseOn = "\u001DB\u0001";

        /// <summary>
        /// 흑백 반전 해제 (GS B 0)
        /// </summary>
        public const string ReverseOff = "\u001DB\u0000";

        /// <summary>
        /// 글자 크기 (GS ! n)
        /// </summary>
        /// <param name="width">가로 배율(1~8)</param>
        /// <param name="height">세로 배율(1~8)</param>
        /// <returns>제어 코드</returns>
        public static string ConvertFontSize(int width, int height)
        {
            return "\u001D!" + (char)(((width - 1) << 4) | (height - 1));
        }
    }
}
