namespace TeldeNix.Hepler
{
    /// <summary>
    /// Device infomation.
    /// </summary>
    public class DeviceInfomation
    {
        /// <summary>
        /// 장치 이름
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// 장치 설명
        /// </summary>
        /// <value>The description.</value>
        public string Description { get; set; }
    }
}
