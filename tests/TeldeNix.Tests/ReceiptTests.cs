/*
 * Tests EtcHelper.SetPrintFormat, which turns a type number and an order into receipt text. Order
 * builds a fixed order, Lines strips control sequences and splits the text into rows, and
 * AssertItems checks the item layout by its width in Encoding.Default bytes. Type 4 gives a
 * delivery layout with amount rows and a footer, type 1 gives a layout without amounts, and types
 * outside 1 to 12 give an empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using TeldeNix.Hepler;
using TeldeNix.Model;
using Xunit;

public class ReceiptTests
{
    /// <summary>
    /// This name is long enough to wrap onto a second row, and AssertItems rebuilds it from both
    /// rows.
    /// </summary>
    private const string LongName = "슈퍼슈프림페퍼로니치즈듬뿍피자라지사이즈";

    public ReceiptTests()
    {
        // xUnit creates a new instance for each test, so every test formats amounts with ko-KR
        // digit grouping, as in 15,000.
        CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
    }

    [Fact]
    public void DeliveryReceiptHasItemsAtTheirColumnsAmountsAndFooter()
    {
        var text = EtcHelper.SetPrintFormat(4, Order("배달 12"));
        var lines = Lines(text);

        Assert.Equal(new[] { "[고객용]", "cynobex 주문", "[배달 12]" }, lines.Take(3));
        AssertItems(lines);
        var amounts = new[] { "주문금액 : ", "할인금액 : " }.Select(label => lines.Single(l => l.StartsWith(label))).ToArray();
        Assert.EndsWith(" 15,000원", amounts[0]);
        Assert.EndsWith("  0원", amounts[1]);
        // Without the won sign each amount row is 40 bytes, so amounts are right-aligned and 0
        // gets more leading spaces than 15,000.
        Assert.All(amounts, row => Assert.Equal(40, Encoding.Default.GetByteCount(row.TrimEnd('원'))));
        // Rows are counted back from the end, past the four trailing newlines checked below.
        Assert.Equal("주문번호 : A-100", lines[lines.Length - 7]);
        Assert.Equal("배달주문 불편사항 등은 고객센터(1500-0000)로 연락주세요.", lines[lines.Length - 6]);
        Assert.EndsWith("\n\n\n\n", text);
    }

    [Fact]
    public void PickupReceiptHasItemsAndNoAmounts()
    {
        var lines = Lines(EtcHelper.SetPrintFormat(1, Order("포장 5")));

        Assert.Equal(new[] { "[고객용]", "cynobex 주문", "[포장 5]" }, lines.Take(3));
        AssertItems(lines);
        Assert.DoesNotContain(lines, l => l.StartsWith("주문금액"));
        // The order number sits one row nearer the end than on the delivery receipt, because there
        // is no footer row.
        Assert.Equal("주문번호 : A-100", lines[lines.Length - 6]);
    }

    [Fact]
    public void EstimatedTimeAndRequirementAreRewrittenOnce()
    {
        var order = Order("포장 5");
        // The same order object is formatted twice, so the asserted rows show that a second call
        // does not rewrite the time or requirement again.
        EtcHelper.SetPrintFormat(2, order);
        var lines = Lines(EtcHelper.SetPrintFormat(2, order));
        var twoHours = Order("포장 6");
        // A value of 120 minutes is printed as the two-hours-or-more text instead of a minute
        // count.
        twoHours.EstimatedTime = "120";

        Assert.Contains("2026-12-13 12:00 | 예상시간 30분", lines);
        Assert.Contains("요청사항: 없음 ", lines);
        Assert.Contains("2026-12-13 12:00 | 예상시간 2시간 이상", Lines(EtcHelper.SetPrintFormat(2, twoHours)));
    }

    [Fact]
    public void ATypeOutsideOneToTwelveGivesNothing()
    {
        Assert.Equal(string.Empty, EtcHelper.SetPrintFormat(0, Order("포장 5")));
        Assert.Equal(string.Empty, EtcHelper.SetPrintFormat(13, Order("포장 5")));
    }

    private static void AssertItems(string[] lines)
    {
        // Each option row follows its item with a "- " prefix and trailing spaces trimmed ("라지 "
        // prints as "- 라지"), and a blank row ends the item.
        int first = Array.FindIndex(lines, l => l.StartsWith("페퍼로니 피자"));
        Assert.EndsWith("  2", lines[first]);
        Assert.Equal(new[] { "- 라지", "- 치즈 추가", string.Empty }, lines.Skip(first + 1).Take(3));

        var name = lines[first + 4];
        var rest = lines[first + 5];
        Assert.EndsWith("  1", name);
        // With the one-digit quantity dropped, each item row is exactly 40 bytes, so names are
        // padded to a fixed byte width.
        Assert.All(new[] { lines[first], name }, l => Assert.Equal(40, Encoding.Default.GetByteCount(l.Substring(0, l.Length - 1))));
        Assert.Equal(38, Encoding.Default.GetByteCount(rest));
        // Joining the first row's name part with the trimmed second row must give the whole name,
        // so no character is lost or repeated at the break.
        Assert.Equal(LongName, name.Substring(0, name.Length - 3).TrimEnd() + rest.TrimEnd());
        Assert.StartsWith("------", lines[first + 6]);
    }

    private static string[] Lines(string receipt)
    {
        // Removes each ESC or GS character together with the two characters after it.
        return Regex.Replace(receipt, "[\u001B\u001D]..", string.Empty).Split('\n');
    }

    private static ZallevanOrder Order(string receptionNo)
    {
        return new ZallevanOrder
        {
            ReceptionNo = receptionNo,
            EstimatedTime = "30",
            Requirement = string.Empty,
            Mobile = "010-1234-5678",
            Address = "서울시 중구 1",
            StoreName = "피자집",
            OrderTime = "2026-12-13 12:00",
            OrderNo = "A-100",
            OrderAmount = 15000,
            DeliveryAmount = 3000,
            TotalAmount = 18000,
            PayStatusText = "결제완료",
            DeliveryPayTypeText = "선불",
            Products = new List<ZallevanOrder.ZallevanItem>
            {
                new ZallevanOrder.ZallevanItem { Name = "페퍼로니 피자", Qty = 2, Options = new List<string> { "라지 ", "치즈 추가" } },
                new ZallevanOrder.ZallevanItem { Name = LongName, Qty = 1 },
            },
        };
    }
}
