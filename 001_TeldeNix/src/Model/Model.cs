/*
 * Plain data classes that RestSharp fills from the server's JSON responses and that the app uses
 * for orders and printer settings. InitResponse comes back from the init and measure_timer calls,
 * SettingResponse from the preference call and ResultResponse from SendRequest, where a Code of 1
 * means success. Property names must match the JSON keys the deserializer looks for, so renaming
 * one leaves that value at its default instead of raising an error.
 */
using System;
using System.Collections.Generic;

namespace TeldeNix.Model
{
    public class InitResponse
    {
        public Result Result { get; set; }
        public Data Data { get; set; }
    }

    public class Data
    {
        public string Token { get; set; }
        public string UpdateUrl { get; set; }
        /// <summary>
        /// Logo, splash and widget image addresses sit one level down, each wrapped in its own
        /// class with a single Url.
        /// </summary>
        public Images Images { get; set; }
        public string ServerIp { get; set; }
        /// <summary>
        /// Kept as a string, so any numeric use needs parsing by the caller.
        /// </summary>
        public string ServerPort { get; set; }
        public string AlertSound { get; set; }
        public string HomeUrl { get; set; }
        /// <summary>
        /// Null when the reply has no alert list, so check for null before iterating.
        /// </summary>
        public List<Alert> Alert { get; set; }
    }

    /// <summary>
    /// Top-level Result. ResultResponse and SettingResponse declare their own nested Result with
    /// the same fields, so inside those classes the name refers to the nested one.
    /// </summary>
    public class Result    {
        public int Code { get; set; }
        public string Message { get; set; }
    }

    public class Alert
    {
        public string Url { get; set; }
        public string Name { get; set; }
    }

    public class Logo
    {
        public string Url { get; set; }
    }

    public class Splash
    {
        public string Url { get; set; }
    }

    public class Widget
    {
        public string Url { get; set; }
    }

    public class Images
    {
        public Logo Logo { get; set; }
        public Splash Splash { get; set; }
        public Widget Widget { get; set; }
    }

    /// <summary>
    /// Monetary amounts are whole ints, and times such as EstimatedTime and OrderTime stay as
    /// unparsed strings.
    /// </summary>
    public class ZallevanOrder
    {
        public string Action { get; set; }
        public int ReceptionType { get; set; }
        public string OrderNo { get; set; }
        public string DeliveryType { get; set; }
        public string EstimatedTime { get; set; }
        public int OrderAmount { get; set; }
        public int DiscountAmount { get; set; }
        public int DeliveryAmount { get; set; }
        public int TotalAmount { get; set; }
        public string StoreName { get; set; }
        public string StoreID { get; set; }
        public string StorePhone { get; set; }
        public string CompanyLoginId { get; set; }
        public string Address { get; set; }
        public string Mobile { get; set; }
        public string Requirement { get; set; }
        public string ReceptionNo { get; set; }
        /// <summary>
        /// One entry per ordered product; each option is a plain text line.
        /// </summary>
        public List<ZallevanItem> Products { get; set; }
        public string OrderTime { get; set; }
        public string PosName { get; set; }
        public string Description { get; set; }

        // 주방인쇄 프린터번호
        public int PrinterNo { get; set; }

        public string PayStatusText { get; set; }
        public string DeliveryPayTypeText { get; set; }

        public class ZallevanItem
        {
            public string Name { get; set; }
            public List<string> Options { get; set; }
            public int Qty { get; set; }

        }
    }

    /// <summary>
    /// Print device.
    /// </summary>
    public class PrintDevice
    {
        /// <summary>
        /// Gets or sets the index of the item.
        /// </summary>
        /// <value>The index of the item.</value>
        public int ItemIndex { get; set; }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>The port.</value>
        public string Port { get; set; }

        /// <summary>
        /// Gets or sets the baud rate.
        /// </summary>
        /// <value>The baud rate.</value>
        public int BrauRate { get; set; }
    }

    /// <summary>
    /// Internal, so only code in this assembly, such as NetworkClient.SendRequest, can use it; the
    /// lowercase result property is the one SendRequest reads.
    /// </summary>
    internal class ResultResponse
    {
        public Result result { get; set; }

        public class Result
        {
            public int Code { get; set; }
            public string Message { get; set; }
        }
    }

    public class SettingResponse
    {
        public Result result { get; set; }
        public Data data { get; set; }

        public class Result
        {
            public int Code { get; set; }
            public string Message { get; set; }
        }

        public class Device
        {
            public string ID { get; set; }
            public string Name { get; set; }
            public string LastLoginDate { get; set; }
        }

        public class WebView
        {
            public string Url { get; set; }
            public string Description { get; set; }
        }

        public class Data
        {
            public string LoginId { get; set; }
            public string StoreName { get; set; }
            /// <summary>
            /// Sales dates arrive as a list of strings, while Holiday is a single string.
            /// </summary>
            public List<string> SalesDate { get; set; }
            public string Holiday { get; set; }
            public List<WebView> Webviews { get; set; }
            public List<Device> Devices { get; set; }
            public string Help { get; set; }
            public string GuideUrl { get; set; }
            public string UpdateUrl { get; set; }
        }
    }
}
