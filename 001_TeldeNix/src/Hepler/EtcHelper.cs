/*
 * Formats order receipts as printer-ready strings and supplies a few small utilities: an OS name
 * lookup, daily log writers, a JSON shape check and a wait that keeps the UI responsive.
 * SetPrintFormat does most of the work. It first normalizes two order fields in place, then builds
 * the layout chosen by a type code from 1 to 12 by joining PrintCommand control sequences with
 * text. Columns are measured in bytes, not characters. SubStringWidthPad cuts and pads a string to
 * a byte budget, SubStringWidthPadLast returns the part that cut dropped, and LoopSubStringByBytes
 * chains the two to wrap long product names over extra lines. ToAmountString and RemoveLastSpace
 * prepare the money figures and option lines that go into those rows, and no method keeps state
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Threading;

using TeldeNix.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TeldeNix.Hepler
{
    /// <summary>
    /// Declared as a plain internal class but exposes only static members, so callers in the
    /// assembly use it through the type name without creating an instance.
    /// </summary>
    internal class EtcHelper
    {
        /// <summary>
        /// 운영 체제 값을 문자열 형태로 반환
        /// </summary>
        /// <returns></returns>
        public static string OSVersion()
        {
            // Reads the version once; only its Major and Minor parts decide the result, and build
            // and revision numbers are ignored.
            OperatingSystem os = Environment.OSVersion;
            string osName = "";

            // 참고 URL: https://msdn.microsoft.com/ko-kr/library/windows/desktop/ms724832(v=vs.85).aspx
            switch (os.Version.Major)
            {
                // Windows NT 4.0
                case 4:
                    // Only minor 0 is named under major 4; any other minor leaves osName as the
                    // empty string.
                    if (os.Version.Minor == 0)
                        osName = "Windows NT 4.0";

                    break;
                // Windows 2000/XP/2003
                case 5:
                    // Minors 0, 1 and 2 map to the three names; any other minor under major 5
                    // falls through and returns the empty string.
                    switch (os.Version.Minor)
                    {
                        case 0:
                            osName = "Windows 2000";
                            break;
                        case 1:
                            osName = "Windows XP";
                            break;
                        case 2:
                            osName = "Windows 2003";
                            break;
                    }
                    break;
                // Windows Vista/7/8
                case 6:
                    // Same pattern as major 5: minors 0 to 2 are named, so 6.1 returns "Windows 7"
                    // while 6.3 returns the empty string.
                    switch (os.Version.Minor)
                    {
                        case 0:
                            osName = "Windows Vista";
                            break;
                        case 1:
                            osName = "Windows 7";
                            break;
                        case 2:
                            osName = "Windows 8";
                            break;
                    }
                    break;
                // Windows 10
                case 10:
                    // Major 10 is matched without checking the minor part, so 10.0 and any 10.x
                    // give the same name.
                    osName = "Windows 10";
                    break;
            }

            // Returns the empty string, never null, for every pair not listed above, including
            // majors 7 to 9 and anything above 10.
            return osName;
        }

        /// <summary>
        /// Write to today log file
        /// </summary>
        /// <param name="str"></param>
        public static void LogWrite(string str)
        {
            // All logs share one fixed folder, and this overload always writes to the file whose
            // middle name segment is "Main".
            var path = "c:\\OBLADEXLog";
            // The file name carries today's date as yyyy-MM-dd, so each day starts a new
            // Log_Main_<yyyy-MM-dd>.log file and all lines from one day go to the same file.
            var file = path + "\\Log_Main_" + DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.CurrentCulture) + ".log";
            string s;

            try
            {
                var directory = new DirectoryInfo(path);
                // The folder is created on first use; Directory.CreateDirectory also builds any
                // missing parent folders.
                if (!directory.Exists)
                    Directory.CreateDirectory(path);

                var fileInfo = new FileInfo(file);
                // The existence check only decides between creating the file and appending to it;
                // both branches write the same line format.
                if (!fileInfo.Exists)
                {
                    // StreamWriter with a path creates the file for the first line of the day; the
                    // using block closes it right after that line.
                    using (var sw = new StreamWriter(file))
                    {
                        // Each line is "[timestamp] message", where the timestamp is DateTime.Now
                        // formatted with the current culture, so its exact look depends on the
                        // machine's regional settings.
                        s = string.Format(CultureInfo.CurrentCulture, "[{0}] {1}", DateTime.Now, str);
                        sw.WriteLine(s);
                    }
                }
                else
                {
                    // File.AppendText opens the existing file for appending, so earlier lines of
                    // the day are kept; the handle is closed again after every single line.
                    using (var sw = File.AppendText(file))
                    {
                        s = string.Format(CultureInfo.CurrentCulture, "[{0}] {1}", DateTime.Now, str);
                        sw.WriteLine(s);
                    }
                }
            }
            catch (Exception)
            {
                // Any I/O failure, such as a denied permission or a file held open elsewhere, is
                // rethrown unchanged, so a logging call can raise an exception that the caller
                // must handle.
                throw;
            }
        }

        /// <summary>
        /// Behaves like the single-argument overload, but the caller chooses the middle part of the
        /// file name; LogWrite("Main", s) writes to exactly the same file as LogWrite(s).
        /// </summary>
        public static void LogWrite(string fileName, string str)
        {
            var path = "c:\\OBLADEXLog";
            // fileName is inserted as given, without checks; an empty name gives
            // Log__<yyyy-MM-dd>.log.
            var file = path + "\\Log_" + fileName + "_" + DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.CurrentCulture) + ".log";
            string s;

            try
            {
                var directory = new DirectoryInfo(path);
                if (!directory.Exists)
                    Directory.CreateDirectory(path);

                var fileInfo = new FileInfo(file);
                if (!fileInfo.Exists)
                {
                    using (var sw = new StreamWriter(file))
                    {
                        s = string.Format(CultureInfo.CurrentCulture, "[{0}] {1}", DateTime.Now, str);
                        sw.WriteLine(s);
                    }
                }
                else
                {
                    using (var sw = File.AppendText(file))
                    {
                        s = string.Format(CultureInfo.CurrentCulture, "[{0}] {1}", DateTime.Now, str);
                        sw.WriteLine(s);
                    }
                }
            }
            catch (Exception)
            {
                // As in the other overload, errors reach the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// 문자열이 유효한 JSON 형태인지 확인
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        public static bool IsValidJson(string strInput)
        {
            // Trim runs before the try block, so a null argument throws a NullReferenceException
            // instead of returning false; surrounding whitespace is ignored, so "  [1,2]\n" is
            // accepted.
            strInput = strInput.Trim();

            // A cheap shape test comes first. Only text that starts and ends with matching braces
            // or matching brackets reaches the parser, so valid JSON scalars such as 42, true or
            // "x" return false here.
            if ((strInput.StartsWith("{", StringComparison.CurrentCulture) && strInput.EndsWith("}", StringComparison.CurrentCulture)) ||
                (strInput.StartsWith("[", StringComparison.CurrentCulture) && strInput.EndsWith("]", StringComparison.CurrentCulture)))
            {
                try
                {
                    // JToken.Parse does the real validation, and the parsed token is thrown away
                    // because only success matters. For example, "{a}" passes the shape test but
                    // fails parsing and ends as false.
                    JToken.Parse(strInput);
                    return true;
                }
                catch (JsonReaderException)
                {
                    // A malformed document such as {"a":} lands here.
                    return false;
                }
                catch (Exception)
                {
                    // Any other exception from parsing also becomes false, so for non-null input
                    // the result is reported only through the return value.
                    return false;
                }
            }

            // Reached when the text is not wrapped in braces or brackets.
            return false;
        }

        /// <summary>
        /// 함수 형태로 Delay를 진행
        /// </summary>
        /// <param name="MS"></param>
        /// <returns></returns>
        public static DateTime Delay(int MS)
        {
            // Both the start and the target time come from the local clock; the wait ends once the
            // clock moves past ThisMoment plus MS milliseconds.
            var ThisMoment = DateTime.Now;
            var timeSpan = new TimeSpan(0, 0, 0, 0, MS);
            var AfterWards = ThisMoment.Add(timeSpan);

            // The loop spins and re-reads the clock instead of sleeping. A negative MS puts the
            // target in the past, so the loop is skipped; an MS of 0 still runs at least one pass
            // because the test uses >=.
            while (AfterWards >= ThisMoment)
            {
                // Invoking an empty action at Background priority makes the dispatcher first
                // process queued work of higher priority. When called on the UI thread, the window
                // therefore keeps rendering and handling input during the wait. Without a WPF
                // Application, the loop only polls the clock.
                if (Application.Current != null)
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { return; }));
                ThisMoment = DateTime.Now;
            }

            // Returns a fresh clock reading taken after the loop, so it is normally slightly later
            // than the requested target.
            return DateTime.Now;
        }

        /// <summary>
        /// 영수증 포맷을 잡아주는 함수
        /// </summary>
        /// <param name="type"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public static string SetPrintFormat(int type, ZallevanOrder order)
        {
            // 예상시간을 변경한다.
            if (order.EstimatedTime.Equals("120", StringComparison.CurrentCulture))
            {
                // The order object is changed in place. A raw "120" becomes the text "2시간 이상" (two
                // hours or more), and the caller sees the new value after this method returns.
                order.EstimatedTime = "2시간 이상";
            }
            else if (order.EstimatedTime != "2시간 이상" && !order.EstimatedTime.Contains("분"))
            {
                // Any other value gets the minutes suffix "분" appended, so "30" becomes "30분". The
                // Contains check stops a second call on the same order from producing "30분분".
                // EstimatedTime must not be null, because Equals is called on it first.
                order.EstimatedTime += "분";
            }

            if (string.IsNullOrEmpty(order.Requirement))
            {
                // A null or empty Requirement is replaced with "없음" (none) on the order itself, so
                // every layout prints a value after the request label.
                order.Requirement = "없음";
            }

            // Starts empty. A type outside 1 to 12 matches no branch and the method returns this
            // empty string, although the two field changes above have already been applied to the
            // order.
            string mFormat = "";

            // Type 1 is a copy labelled "[고객용]" (customer copy) with contact, request, the product
            // list and a footer of store name, order time and order number; it has no payment,
            // price or address lines. Type 7 builds the same text.
            if (type == 1)
            {
                // Most lines restate alignment, bold and font size before their text instead of
                // relying on whatever the previous line left set.
                mFormat += PrintCommand.AlignRight + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "[고객용]\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "cynobex 주문\n" + PrintCommand.BoldOff;
                // The reception number is the only text printed at ConvertFontSize(3, 3), the
                // largest size used in this method, centred and in brackets.
                mFormat += PrintCommand.AlignCenter + PrintCommand.ConvertFontSize(3, 3) + "[" + order.ReceptionNo + "]\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "고객 연락처: " + order.Mobile + " \n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "요청사항 : " + order.Requirement + " \n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "==========================================\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "메뉴                                  수량\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";

                // order.Products must be non-null; an empty list prints the headings and rules
                // with no product rows.
                foreach (var r in order.Products)
                {
                    // Each row is the product name cut or padded to exactly 38 bytes, then two
                    // spaces, then the quantity. This keeps the quantities in one column however
                    // wide the name's characters are.
                    mFormat += PrintCommand.ConvertFontSize(1, 1) + PrintCommand.BoldOn + PrintCommand.AlignLeft + SubStringWidthPad(r.Name, 38) + "  " + r.Qty.ToString(CultureInfo.CurrentCulture) + PrintCommand.BoldOff + "\n";
                    // A name longer than 38 bytes has its cut-off part printed on following lines,
                    // each padded to 38 bytes. For a 100-character ASCII name, the first 38
                    // characters go on the quantity row and lines of 38 and 24 characters (padded)
                    // follow. SubStringWidthPadLast returns an empty string when nothing was cut,
                    // which skips this step.
                    if (SubStringWidthPadLast(r.Name, 38).Length > 0)
                        mFormat += LoopSubStringByBytes(SubStringWidthPadLast(r.Name, 38), 38);
                    // Options are printed only when the list exists and has entries; each option
                    // becomes its own line starting with "- ".
                    if (r.Options != null && !r.Options.Equals("") && r.Options.Count > 0)
                    {
                        // RemoveLastSpace drops one trailing space per option before the join with
                        // "\n- ". So ["A ", "B"] becomes "A\n- B", and the next line adds the
                        // leading "- " to give "- A\n- B".
                        var optionList = string.Join("\n- ", RemoveLastSpace(r.Options).ToArray());
                        optionList = "- " + optionList;
                        mFormat += PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + PrintCommand.AlignLeft + optionList + "\n";
                    }

                    // A blank line separates products; the one after the last product is removed
                    // after the loop.
                    mFormat += "\n";
                }

                // Removes the final character, which is the newline added after the last product,
                // so the closing rule follows the last product without an extra blank line. With
                // an empty product list, it removes the newline that ends the dashed heading line
                // instead.
                mFormat = mFormat.Substring(0, mFormat.Length - 1);
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                mFormat += PrintCommand.AlignLeft + "주문업소 : " + order.StoreName + "\n";
                mFormat += PrintCommand.AlignLeft + "주문일시 : " + order.OrderTime + "\n";
                mFormat += PrintCommand.AlignLeft + "주문번호 : " + order.OrderNo + "\n";

                // Four trailing newlines end the text; every layout finishes this way.
                mFormat += "\n\n\n\n";
            }
            else if (type == 2)
            {
                // Type 2 is a copy labelled "[매장용]" (store copy) with order time and estimated
                // time, contact, request, the product list and a closing notice about the use of
                // customer data; it has no prices and no store or order-number footer. Type 8 uses
                // the same layout with product and option lines at ConvertFontSize(1, 2).
                mFormat += PrintCommand.AlignRight + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "[매장용]\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "cynobex 주문\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.ConvertFontSize(3, 3) + "[" + order.ReceptionNo + "]\n";
                mFormat += "\n";
                // Only the store-copy layouts (2, 5, 8 and 11) print EstimatedTime, using the
                // value normalized at the start of the method, for example "<OrderTime> | 예상시간
                // 30분".
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + order.OrderTime + " | 예상시간 " + order.EstimatedTime + "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "고객 연락처: " + order.Mobile + " \n" + PrintCommand.BoldOff;
                // This line uses ConvertFontSize(1, 2) while the neighbouring header lines use (1,
                // 1); the label is bold and the request text is not.
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 2) + "요청사항: " + PrintCommand.BoldOff + order.Requirement + " \n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "==========================================\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "메뉴                                  수량\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";

                foreach (var r in order.Products)
                {
                    mFormat += PrintCommand.ConvertFontSize(1, 1) + PrintCommand.BoldOn + PrintCommand.AlignLeft + SubStringWidthPad(r.Name, 38) + "  " + r.Qty.ToString(CultureInfo.CurrentCulture) + PrintCommand.BoldOff + "\n";
                    if (SubStringWidthPadLast(r.Name, 38).Length > 0)
                        mFormat += LoopSubStringByBytes(SubStringWidthPadLast(r.Name, 38), 38);
                    if (r.Options != null && !r.Options.Equals("") && r.Options.Count > 0)
                    {
                        var optionList = string.Join("\n- ", RemoveLastSpace(r.Options).ToArray());
                        optionList = "- " + optionList;
                        mFormat += PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + PrintCommand.AlignLeft + optionList + "\n";
                    }

                    mFormat += "\n";
                }

                mFormat = mFormat.Substring(0, mFormat.Length - 1);
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                // On the store copies, this notice (misuse, storage or disclosure of customer data
                // beyond delivery or pickup can be punished by law) takes the place of the store
                // and order-number footer.
                mFormat += PrintCommand.AlignLeft + "※ 고객 정보를 배달·픽업 목적 외 사용, 보관, 공개하는 경우 법적 처벌을 받을 수 있습니다.\n";

                mFormat += "\n\n\n\n";
            }
            else if (type == 3)
            {
                // Type 3 has the same content as type 1 but no "[고객용]" label at the top. Type 9 is
                // its counterpart with the request, product and option lines at ConvertFontSize(1,
                // 2).
                mFormat += PrintCommand.AlignCenter + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "cynobex 주문\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.ConvertFontSize(3, 3) + "[" + order.ReceptionNo + "]\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "고객 연락처: " + order.Mobile + " \n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "요청사항 : " + order.Requirement + " \n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "==========================================\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "메뉴                                  수량\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";

                foreach (var r in order.Products)
                {
                    mFormat += PrintCommand.ConvertFontSize(1, 1) + PrintCommand.BoldOn + PrintCommand.AlignLeft + SubStringWidthPad(r.Name, 38) + "  " + r.Qty.ToString(CultureInfo.CurrentCulture) + PrintCommand.BoldOff + "\n";
                    if (SubStringWidthPadLast(r.Name, 38).Length > 0)
                        mFormat += LoopSubStringByBytes(SubStringWidthPadLast(r.Name, 38), 38);
                    if (r.Options != null && !r.Options.Equals("") && r.Options.Count > 0)
                    {
                        var optionList = string.Join("\n- ", RemoveLastSpace(r.Options).ToArray());
                        optionList = "- " + optionList;
                        mFormat += PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + PrintCommand.AlignLeft + optionList + "\n";
                    }

                    mFormat += "\n";
                }

                mFormat = mFormat.Substring(0, mFormat.Length - 1);
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                mFormat += PrintCommand.AlignLeft + "주문업소 : " + order.StoreName + "\n";
                mFormat += PrintCommand.AlignLeft + "주문일시 : " + order.OrderTime + "\n";
                mFormat += PrintCommand.AlignLeft + "주문번호 : " + order.OrderNo + "\n";

                mFormat += "\n\n\n\n";
            }
            else if (type == 4)
            {
                // Type 4 is a customer copy with payment details: a payment status line, contact,
                // delivery address, request, products, the order, discount and delivery amounts, a
                // large total, the store footer and a customer-centre line. Type 10 produces
                // nearly the same text; it differs only in trailing spaces and extra BoldOff codes
                // on the contact, address and request lines.
                mFormat += PrintCommand.AlignRight + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "[고객용]\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "cynobex 주문\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.ConvertFontSize(3, 3) + "[" + order.ReceptionNo + "]\n";
                mFormat += "\n";
                // Printed between ReverseOn and ReverseOff: the payment status, then the delivery
                // fee's payment type in parentheses. ReverseOff is placed before the newline, so
                // the next line starts in the normal style.
                mFormat += PrintCommand.AlignLeft + PrintCommand.ReverseOn + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + order.PayStatusText + "/배달요금(" + order.DeliveryPayTypeText + ")" + PrintCommand.BoldOff + PrintCommand.ReverseOff + "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "고객연락처: " + PrintCommand.BoldOff + order.Mobile + "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "배달주소: " + PrintCommand.BoldOff + order.Address + "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "요청사항: " + PrintCommand.BoldOff + order.Requirement + "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "==========================================\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "메뉴                                  수량\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";

                foreach (var r in order.Products)
                {
                    mFormat += PrintCommand.ConvertFontSize(1, 1) + PrintCommand.BoldOn + PrintCommand.AlignLeft + SubStringWidthPad(r.Name, 38) + "  " + r.Qty.ToString(CultureInfo.CurrentCulture) + PrintCommand.BoldOff + "\n";
                    if (SubStringWidthPadLast(r.Name, 38).Length > 0)
                        mFormat += LoopSubStringByBytes(SubStringWidthPadLast(r.Name, 38), 38);
                    if (r.Options != null && !r.Options.Equals("") && r.Options.Count > 0)
                    {
                        var optionList = string.Join("\n- ", RemoveLastSpace(r.Options).ToArray());
                        optionList = "- " + optionList;
                        mFormat += PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + PrintCommand.AlignLeft + optionList + "\n";
                    }

                    mFormat += "\n";
                }

                mFormat = mFormat.Substring(0, mFormat.Length - 1);
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                // Amount rows right-align the figure. ToAmountString returns at least 7
                // characters, the label is padded to 38 minus that length, then two spaces and the
                // figure follow. For 12500 under a culture that groups with commas, the figure is
                // " 12,500", so the label is padded to 31 bytes and the row reaches 31 + 2 + 7 =
                // 40 positions before "원". An amount of 0 returns "0", so its label is padded to
                // 37 and the zero ends in the same column.
                mFormat += PrintCommand.AlignLeft + SubStringWidthPad("주문금액 : ", 38 - ToAmountString(order.OrderAmount).Length) + "  " + ToAmountString(order.OrderAmount) + "원\n";
                mFormat += PrintCommand.AlignLeft + SubStringWidthPad("할인금액 : ", 38 - ToAmountString(order.DiscountAmount).Length) + "  " + ToAmountString(order.DiscountAmount) + "원\n";
                mFormat += PrintCommand.AlignLeft + SubStringWidthPad("배달요금 : ", 38 - ToAmountString(order.DeliveryAmount).Length) + "  " + ToAmountString(order.DeliveryAmount) + "원\n";

                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                // The total is printed at ConvertFontSize(2, 2) with a budget of 18 instead of 38
                // and a single separating space. A total of 25000 gives " 25,000" (7 characters),
                // so the label is padded to 11 bytes. The trailing ConvertFontSize(1, 1) resets
                // the size before the footer lines, which do not set it themselves.
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(2, 2) + SubStringWidthPad("총 결제금액", 18 - ToAmountString(order.TotalAmount).Length) + " " + ToAmountString(order.TotalAmount) + "원\n\n" + PrintCommand.ConvertFontSize(1, 1);
                mFormat += PrintCommand.AlignLeft + "주문업소 : " + order.StoreName + "\n";
                mFormat += PrintCommand.AlignLeft + "주문일시 : " + order.OrderTime + "\n";
                mFormat += PrintCommand.AlignLeft + "주문번호 : " + order.OrderNo + "\n";
                mFormat += PrintCommand.AlignLeft + "배달주문 불편사항 등은 고객센터(1500-0000)로 연락주세요.\n";

                mFormat += "\n\n\n\n";
            }
            else if (type == 5)
            {
                // Type 5 is a store copy. It has a taller payment status line, order and estimated
                // time, contact, then address and request in taller type (contact, address and
                // request each followed by a blank line). These are followed by products, the
                // amount rows, a total at normal size and the data-use notice. Type 11 matches it
                // except for taller product rows and option lines.
                mFormat += PrintCommand.AlignRight + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "[매장용]\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "cynobex 주문\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.ConvertFontSize(3, 3) + "[" + order.ReceptionNo + "]\n";
                mFormat += "\n";
                // Same payment line as in the customer copies, but at ConvertFontSize(1, 2).
                mFormat += PrintCommand.AlignLeft + PrintCommand.ReverseOn + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 2) + order.PayStatusText + "/배달요금(" + order.DeliveryPayTypeText + ")" + PrintCommand.BoldOff + PrintCommand.ReverseOff + "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + order.OrderTime + " | 예상시간 " + order.EstimatedTime + "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "고객연락처: " + PrintCommand.BoldOff + order.Mobile + " \n\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 2) + "배달주소: " + PrintCommand.BoldOff + order.Address + " \n\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 2) + "요청사항: " + PrintCommand.BoldOff + order.Requirement + " \n\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "==========================================\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "메뉴                                  수량\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";

                foreach (var r in order.Products)
                {
                    mFormat += PrintCommand.ConvertFontSize(1, 1) + PrintCommand.BoldOn + PrintCommand.AlignLeft + SubStringWidthPad(r.Name, 38) + "  " + r.Qty.ToString(CultureInfo.CurrentCulture) + PrintCommand.BoldOff + "\n";
                    if (SubStringWidthPadLast(r.Name, 38).Length > 0)
                        mFormat += LoopSubStringByBytes(SubStringWidthPadLast(r.Name, 38), 38);
                    if (r.Options != null && !r.Options.Equals("") && r.Options.Count > 0)
                    {
                        var optionList = string.Join("\n- ", RemoveLastSpace(r.Options).ToArray());
                        optionList = "- " + optionList;
                        mFormat += PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + PrintCommand.AlignLeft + optionList + "\n";
                    }

                    mFormat += "\n";
                }

                mFormat = mFormat.Substring(0, mFormat.Length - 1);
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                mFormat += PrintCommand.AlignLeft + SubStringWidthPad("주문금액 : ", 38 - ToAmountString(order.OrderAmount).Length) + "  " + ToAmountString(order.OrderAmount) + "원\n";
                mFormat += PrintCommand.AlignLeft + SubStringWidthPad("할인금액 : ", 38 - ToAmountString(order.DiscountAmount).Length) + "  " + ToAmountString(order.DiscountAmount) + "원\n";
                mFormat += PrintCommand.AlignLeft + SubStringWidthPad("배달요금 : ", 38 - ToAmountString(order.DeliveryAmount).Length) + "  " + ToAmountString(order.DeliveryAmount) + "원\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                // At normal size, the total follows the same 38-byte rule and two-space gap as the
                // other amount rows; three newlines separate it from the notice.
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + SubStringWidthPad("총 결제금액", 38 - ToAmountString(order.TotalAmount).Length) + "  " + ToAmountString(order.TotalAmount) + "원\n\n\n" + PrintCommand.ConvertFontSize(1, 1);

                mFormat += PrintCommand.AlignLeft + "※ 고객 정보를 배달·픽업 목적 외 사용, 보관, 공개하는 경우 법적 처벌을 받을 수 있습니다.\n";

                mFormat += "\n\n\n\n";
            }
            else if (type == 6)
            {
                // Type 6 has no copy label. Its payment line shows status, delivery pay type and
                // the delivery amount, followed by contact, address, request, products, all amount
                // rows, a normal-size total, the store footer and the customer-centre line. Type
                // 12 keeps this order but uses the "/배달요금(...)" payment line and prints the
                // payment, contact, address, request, product and option lines at
                // ConvertFontSize(1, 2).
                mFormat += PrintCommand.AlignCenter + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "cynobex 주문\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.ConvertFontSize(3, 3) + "[" + order.ReceptionNo + "]\n";
                mFormat += "\n";
                // Unlike the amount rows, this line formats DeliveryAmount with plain ToString, so
                // it has no thousands separator and no padding; 3000 prints as "(3000원)".
                mFormat += PrintCommand.AlignLeft + PrintCommand.ReverseOn + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + order.PayStatusText + "/" + order.DeliveryPayTypeText + "(" + order.DeliveryAmount.ToString(CultureInfo.CurrentCulture) + "원)" + PrintCommand.BoldOff + PrintCommand.ReverseOff + "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "고객연락처: " + PrintCommand.BoldOff + order.Mobile + " \n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "배달주소: " + PrintCommand.BoldOff + order.Address + " \n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "요청사항: " + PrintCommand.BoldOff + order.Requirement + " \n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "==========================================\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "메뉴                                  수량\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";

                foreach (var r in order.Products)
                {
                    mFormat += PrintCommand.ConvertFontSize(1, 1) + PrintCommand.BoldOn + PrintCommand.AlignLeft + SubStringWidthPad(r.Name, 38) + "  " + r.Qty.ToString(CultureInfo.CurrentCulture) + PrintCommand.BoldOff + "\n";
                    if (SubStringWidthPadLast(r.Name, 38).Length > 0)
                        mFormat += LoopSubStringByBytes(SubStringWidthPadLast(r.Name, 38), 38);
                    if (r.Options != null && !r.Options.Equals("") && r.Options.Count > 0)
                    {
                        var optionList = string.Join("\n- ", RemoveLastSpace(r.Options).ToArray());
                        optionList = "- " + optionList;
                        mFormat += PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + PrintCommand.AlignLeft + optionList + "\n";
                    }

                    mFormat += "\n";
                }

                mFormat = mFormat.Substring(0, mFormat.Length - 1);
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                mFormat += PrintCommand.AlignLeft + SubStringWidthPad("주문금액 : ", 38 - ToAmountString(order.OrderAmount).Length) + "  " + ToAmountString(order.OrderAmount) + "원\n";
                mFormat += PrintCommand.AlignLeft + SubStringWidthPad("할인금액 : ", 38 - ToAmountString(order.DiscountAmount).Length) + "  " + ToAmountString(order.DiscountAmount) + "원\n";
                mFormat += PrintCommand.AlignLeft + SubStringWidthPad("배달요금 : ", 38 - ToAmountString(order.DeliveryAmount).Length) + "  " + ToAmountString(order.DeliveryAmount) + "원\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                // Same 38-byte total row as type 5, but followed by the store footer and
                // customer-centre line instead of the notice.
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + SubStringWidthPad("총 결제금액", 38 - ToAmountString(order.TotalAmount).Length) + "  " + ToAmountString(order.TotalAmount) + "원\n\n" + PrintCommand.ConvertFontSize(1, 1);
                mFormat += PrintCommand.AlignLeft + "주문업소 : " + order.StoreName + "\n";
                mFormat += PrintCommand.AlignLeft + "주문일시 : " + order.OrderTime + "\n";
                mFormat += PrintCommand.AlignLeft + "주문번호 : " + order.OrderNo + "\n";
                mFormat += PrintCommand.AlignLeft + "배달주문 불편사항 등은 고객센터(1500-0000)로 연락주세요.\n";

                mFormat += "\n\n\n\n";
            }
            else if (type == 7)
            {
                // Type 7 repeats type 1 line for line.
                mFormat += PrintCommand.AlignRight + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "[고객용]\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "cynobex 주문\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.ConvertFontSize(3, 3) + "[" + order.ReceptionNo + "]\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "고객 연락처: " + order.Mobile + " \n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "요청사항 : " + order.Requirement + " \n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "==========================================\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "메뉴                                  수량\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";

                foreach (var r in order.Products)
                {
                    mFormat += PrintCommand.ConvertFontSize(1, 1) + PrintCommand.BoldOn + PrintCommand.AlignLeft + SubStringWidthPad(r.Name, 38) + "  " + r.Qty.ToString(CultureInfo.CurrentCulture) + PrintCommand.BoldOff + "\n";
                    if (SubStringWidthPadLast(r.Name, 38).Length > 0)
                        mFormat += LoopSubStringByBytes(SubStringWidthPadLast(r.Name, 38), 38);
                    if (r.Options != null && !r.Options.Equals("") && r.Options.Count > 0)
                    {
                        var optionList = string.Join("\n- ", RemoveLastSpace(r.Options).ToArray());
                        optionList = "- " + optionList;
                        mFormat += PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + PrintCommand.AlignLeft + optionList + "\n";
                    }

                    mFormat += "\n";
                }

                mFormat = mFormat.Substring(0, mFormat.Length - 1);
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                mFormat += PrintCommand.AlignLeft + "주문업소 : " + order.StoreName + "\n";
                mFormat += PrintCommand.AlignLeft + "주문일시 : " + order.OrderTime + "\n";
                mFormat += PrintCommand.AlignLeft + "주문번호 : " + order.OrderNo + "\n";

                mFormat += "\n\n\n\n";
            }
            else if (type == 8)
            {
                // Type 8 is type 2's store copy with product rows and option lines printed at
                // ConvertFontSize(1, 2).
                mFormat += PrintCommand.AlignRight + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "[매장용]\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "cynobex 주문\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.ConvertFontSize(3, 3) + "[" + order.ReceptionNo + "]\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + order.OrderTime + " | 예상시간 " + order.EstimatedTime + "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "고객 연락처: " + order.Mobile + " \n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 2) + "요청사항: " + PrintCommand.BoldOff + order.Requirement + " \n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "==========================================\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "메뉴                                  수량\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";

                foreach (var r in order.Products)
                {
                    // Only the size setting changes here; the name is still padded to 38 bytes, as
                    // in the normal-size layouts.
                    mFormat += PrintCommand.ConvertFontSize(1, 2) + PrintCommand.BoldOn + PrintCommand.AlignLeft + SubStringWidthPad(r.Name, 38) + "  " + r.Qty.ToString(CultureInfo.CurrentCulture) + PrintCommand.BoldOff + "\n";
                    if (SubStringWidthPadLast(r.Name, 38).Length > 0)
                        mFormat += LoopSubStringByBytes(SubStringWidthPadLast(r.Name, 38), 38);
                    if (r.Options != null && !r.Options.Equals("") && r.Options.Count > 0)
                    {
                        var optionList = string.Join("\n- ", RemoveLastSpace(r.Options).ToArray());
                        optionList = "- " + optionList;
                        // The leading newline follows the product row's own newline, so an empty
                        // line separates the name lines from the option list; the normal-size
                        // layouts print options directly below the name.
                        mFormat += "\n" + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 2) + PrintCommand.AlignLeft + optionList + "\n";
                    }

                    mFormat += "\n";
                }

                mFormat = mFormat.Substring(0, mFormat.Length - 1);
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                mFormat += PrintCommand.AlignLeft + "※ 고객 정보를 배달·픽업 목적 외 사용, 보관, 공개하는 경우 법적 처벌을 받을 수 있습니다.\n";

                mFormat += "\n\n\n\n";
            }
            else if (type == 9)
            {
                // Type 9 is type 3 with the request, product rows and options in taller type and
                // an empty line before each option list.
                mFormat += PrintCommand.AlignCenter + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "cynobex 주문\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.ConvertFontSize(3, 3) + "[" + order.ReceptionNo + "]\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "고객 연락처: " + order.Mobile + " \n" + PrintCommand.BoldOff;
                // This request line is the one header line that changes size compared with type 3.
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 2) + "요청사항 : " + order.Requirement + " \n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "==========================================\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "메뉴                                  수량\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";

                foreach (var r in order.Products)
                {
                    mFormat += PrintCommand.ConvertFontSize(1, 2) + PrintCommand.BoldOn + PrintCommand.AlignLeft + SubStringWidthPad(r.Name, 38) + "  " + r.Qty.ToString(CultureInfo.CurrentCulture) + PrintCommand.BoldOff + "\n";
                    if (SubStringWidthPadLast(r.Name, 38).Length > 0)
                        mFormat += LoopSubStringByBytes(SubStringWidthPadLast(r.Name, 38), 38);
                    if (r.Options != null && !r.Options.Equals("") && r.Options.Count > 0)
                    {
                        var optionList = string.Join("\n- ", RemoveLastSpace(r.Options).ToArray());
                        optionList = "- " + optionList;
                        mFormat += "\n" + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 2) + PrintCommand.AlignLeft + optionList + "\n";
                    }

                    mFormat += "\n";
                }

                mFormat = mFormat.Substring(0, mFormat.Length - 1);
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                mFormat += PrintCommand.AlignLeft + "주문업소 : " + order.StoreName + "\n";
                mFormat += PrintCommand.AlignLeft + "주문일시 : " + order.OrderTime + "\n";
                mFormat += PrintCommand.AlignLeft + "주문번호 : " + order.OrderNo + "\n";

                mFormat += "\n\n\n\n";
            }
            else if (type == 10)
            {
                // Type 10 mirrors type 4, including the large total built on an 18-byte budget.
                mFormat += PrintCommand.AlignRight + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "[고객용]\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "cynobex 주문\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.ConvertFontSize(3, 3) + "[" + order.ReceptionNo + "]\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ReverseOn + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + order.PayStatusText + "/배달요금(" + order.DeliveryPayTypeText + ")" + PrintCommand.BoldOff + PrintCommand.ReverseOff + "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "고객연락처: " + PrintCommand.BoldOff + order.Mobile + " \n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "배달주소: " + PrintCommand.BoldOff + order.Address + " \n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "요청사항: " + PrintCommand.BoldOff + order.Requirement + " \n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "==========================================\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "메뉴                                  수량\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";

                foreach (var r in order.Products)
                {
                    mFormat += PrintCommand.ConvertFontSize(1, 1) + PrintCommand.BoldOn + PrintCommand.AlignLeft + SubStringWidthPad(r.Name, 38) + "  " + r.Qty.ToString(CultureInfo.CurrentCulture) + PrintCommand.BoldOff + "\n";
                    if (SubStringWidthPadLast(r.Name, 38).Length > 0)
                        mFormat += LoopSubStringByBytes(SubStringWidthPadLast(r.Name, 38), 38);
                    if (r.Options != null && !r.Options.Equals("") && r.Options.Count > 0)
                    {
                        var optionList = string.Join("\n- ", RemoveLastSpace(r.Options).ToArray());
                        optionList = "- " + optionList;
                        mFormat += PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + PrintCommand.AlignLeft + optionList + "\n";
                    }

                    mFormat += "\n";
                }

                mFormat = mFormat.Substring(0, mFormat.Length - 1);
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                mFormat += PrintCommand.AlignLeft + SubStringWidthPad("주문금액 : ", 38 - ToAmountString(order.OrderAmount).Length) + "  " + ToAmountString(order.OrderAmount) + "원\n";
                mFormat += PrintCommand.AlignLeft + SubStringWidthPad("할인금액 : ", 38 - ToAmountString(order.DiscountAmount).Length) + "  " + ToAmountString(order.DiscountAmount) + "원\n";
                mFormat += PrintCommand.AlignLeft + SubStringWidthPad("배달요금 : ", 38 - ToAmountString(order.DeliveryAmount).Length) + "  " + ToAmountString(order.DeliveryAmount) + "원\n";

                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                // Same large-total calculation as type 4: 18 minus the amount string's length, one
                // space, then the amount.
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(2, 2) + SubStringWidthPad("총 결제금액", 18 - ToAmountString(order.TotalAmount).Length) + " " + ToAmountString(order.TotalAmount) + "원\n\n" + PrintCommand.ConvertFontSize(1, 1);
                mFormat += PrintCommand.AlignLeft + "주문업소 : " + order.StoreName + "\n";
                mFormat += PrintCommand.AlignLeft + "주문일시 : " + order.OrderTime + "\n";
                mFormat += PrintCommand.AlignLeft + "주문번호 : " + order.OrderNo + "\n";
                mFormat += PrintCommand.AlignLeft + "배달주문 불편사항 등은 고객센터(1500-0000)로 연락주세요.\n";

                mFormat += "\n\n\n\n";
            }
            else if (type == 11)
            {
                // Type 11 is type 5 with taller product rows and an empty line before each option
                // list.
                mFormat += PrintCommand.AlignRight + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "[매장용]\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "cynobex 주문\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.ConvertFontSize(3, 3) + "[" + order.ReceptionNo + "]\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ReverseOn + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 2) + order.PayStatusText + "/배달요금(" + order.DeliveryPayTypeText + ")" + PrintCommand.BoldOff + PrintCommand.ReverseOff + "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + order.OrderTime + " | 예상시간 " + order.EstimatedTime + "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "고객연락처: " + PrintCommand.BoldOff + order.Mobile + " \n\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 2) + "배달주소: " + PrintCommand.BoldOff + order.Address + " \n\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 2) + "요청사항: " + PrintCommand.BoldOff + order.Requirement + " \n\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "==========================================\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "메뉴                                  수량\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";

                foreach (var r in order.Products)
                {
                    mFormat += PrintCommand.ConvertFontSize(1, 2) + PrintCommand.BoldOn + PrintCommand.AlignLeft + SubStringWidthPad(r.Name, 38) + "  " + r.Qty.ToString(CultureInfo.CurrentCulture) + PrintCommand.BoldOff + "\n";
                    if (SubStringWidthPadLast(r.Name, 38).Length > 0)
                        mFormat += LoopSubStringByBytes(SubStringWidthPadLast(r.Name, 38), 38);
                    if (r.Options != null && !r.Options.Equals("") && r.Options.Count > 0)
                    {
                        var optionList = string.Join("\n- ", RemoveLastSpace(r.Options).ToArray());
                        optionList = "- " + optionList;
                        mFormat += "\n" + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 2) + PrintCommand.AlignLeft + optionList + "\n";
                    }

                    mFormat += "\n";
                }

                mFormat = mFormat.Substring(0, mFormat.Length - 1);
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                mFormat += PrintCommand.AlignLeft + SubStringWidthPad("주문금액 : ", 38 - ToAmountString(order.OrderAmount).Length) + "  " + ToAmountString(order.OrderAmount) + "원\n";
                mFormat += PrintCommand.AlignLeft + SubStringWidthPad("할인금액 : ", 38 - ToAmountString(order.DiscountAmount).Length) + "  " + ToAmountString(order.DiscountAmount) + "원\n";
                mFormat += PrintCommand.AlignLeft + SubStringWidthPad("배달요금 : ", 38 - ToAmountString(order.DeliveryAmount).Length) + "  " + ToAmountString(order.DeliveryAmount) + "원\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + SubStringWidthPad("총 결제금액", 38 - ToAmountString(order.TotalAmount).Length) + "  " + ToAmountString(order.TotalAmount) + "원\n\n\n" + PrintCommand.ConvertFontSize(1, 1);

                mFormat += PrintCommand.AlignLeft + "※ 고객 정보를 배달·픽업 목적 외 사용, 보관, 공개하는 경우 법적 처벌을 받을 수 있습니다.\n";

                mFormat += "\n\n\n\n";
            }
            else if (type == 12)
            {
                // Type 12; see the type 6 branch for how it differs.
                mFormat += PrintCommand.AlignCenter + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 1) + "cynobex 주문\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignCenter + PrintCommand.ConvertFontSize(3, 3) + "[" + order.ReceptionNo + "]\n";
                mFormat += "\n";
                // This payment line uses the "/배달요금(...)" wording of types 4, 5, 10 and 11 rather
                // than type 6's line with the delivery amount.
                mFormat += PrintCommand.AlignLeft + PrintCommand.ReverseOn + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 2) + order.PayStatusText + "/배달요금(" + order.DeliveryPayTypeText + ")" + PrintCommand.BoldOff + PrintCommand.ReverseOff + "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 2) + "고객연락처: " + PrintCommand.BoldOff + order.Mobile + " \n\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 2) + "배달주소: " + PrintCommand.BoldOff + order.Address + " \n\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOn + PrintCommand.ConvertFontSize(1, 2) + "요청사항: " + PrintCommand.BoldOff + order.Requirement + " \n\n" + PrintCommand.BoldOff;
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "==========================================\n";
                mFormat += "\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "메뉴                                  수량\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";

                foreach (var r in order.Products)
                {
                    mFormat += PrintCommand.ConvertFontSize(1, 2) + PrintCommand.BoldOn + PrintCommand.AlignLeft + SubStringWidthPad(r.Name, 38) + "  " + r.Qty.ToString(CultureInfo.CurrentCulture) + PrintCommand.BoldOff + "\n";
                    if (SubStringWidthPadLast(r.Name, 38).Length > 0)
                        mFormat += LoopSubStringByBytes(SubStringWidthPadLast(r.Name, 38), 38);
                    if (r.Options != null && !r.Options.Equals("") && r.Options.Count > 0)
                    {
                        var optionList = string.Join("\n- ", RemoveLastSpace(r.Options).ToArray());
                        optionList = "- " + optionList;
                        mFormat += "\n" + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 2) + PrintCommand.AlignLeft + optionList + "\n";
                    }

                    mFormat += "\n";
                }

                mFormat = mFormat.Substring(0, mFormat.Length - 1);
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                mFormat += PrintCommand.AlignLeft + SubStringWidthPad("주문금액 : ", 38 - ToAmountString(order.OrderAmount).Length) + "  " + ToAmountString(order.OrderAmount) + "원\n";
                mFormat += PrintCommand.AlignLeft + SubStringWidthPad("할인금액 : ", 38 - ToAmountString(order.DiscountAmount).Length) + "  " + ToAmountString(order.DiscountAmount) + "원\n";
                mFormat += PrintCommand.AlignLeft + SubStringWidthPad("배달요금 : ", 38 - ToAmountString(order.DeliveryAmount).Length) + "  " + ToAmountString(order.DeliveryAmount) + "원\n";
                mFormat += PrintCommand.AlignLeft + PrintCommand.ConvertFontSize(1, 1) + "------------------------------------------\n";
                // Normal-size total on the 38-byte rule, followed by the store footer rather than
                // a notice.
                mFormat += PrintCommand.AlignLeft + PrintCommand.BoldOff + PrintCommand.ConvertFontSize(1, 1) + SubStringWidthPad("총 결제금액", 38 - ToAmountString(order.TotalAmount).Length) + "  " + ToAmountString(order.TotalAmount) + "원\n\n" + PrintCommand.ConvertFontSize(1, 1);
                mFormat += PrintCommand.AlignLeft + "주문업소 : " + order.StoreName + "\n";
                mFormat += PrintCommand.AlignLeft + "주문일시 : " + order.OrderTime + "\n";
                mFormat += PrintCommand.AlignLeft + "주문번호 : " + order.OrderNo + "\n";
                mFormat += PrintCommand.AlignLeft + "배달주문 불편사항 등은 고객센터(1500-0000)로 연락주세요.\n";

                mFormat += "\n\n\n\n";
            }

            // The finished string mixes PrintCommand sequences with text and is returned as is for
            // the caller to send on.
            return mFormat;
        }

        /// <summary>
        /// 정해진 바이트 수
        /// </summary>
        /// <param name="str">필요한 문자열</param>
        /// <param name="len">바이트 크기</param>
        /// <returns></returns>
        private static string SubStringWidthPad(string str, int len)
        {
            // 현재 문자열 Byte 를 넘어서는 문자열은 Byte 차이만큼 남긴다.
            int byteCount = Encoding.Default.GetByteCount(str);

            // 현재 문자열 Byte 보다 문자열 Byte 가 큰경우
            if (byteCount > len)
            {
                // 크기 지정 Byte 만큼 남기고 잘라낸다.
                int tempLen = 0;
                // When the string is too long, characters are dropped from the end one at a time,
                // counting a character above code 127 as two bytes and any other as one, until the
                // running count fits in len. tempLen ends at the index of the last kept character.
                // For 40 ASCII characters with len 38, two characters are dropped and tempLen ends
                // at 37.
                tempLen = str.Length - 1;
                while (byteCount > len)
                {
                    if (str[tempLen] > 127)
                        byteCount -= 2;
                    else
                        byteCount -= 1;

                    tempLen -= 1;
                }

                // Keeps characters 0 through tempLen, then recounts with Encoding.Default so the
                // padding below works from the byte count of what was actually kept.
                str = str.Substring(0, tempLen + 1);
                byteCount = Encoding.Default.GetByteCount(str);
            }

            // Byte 만큼 오른쪽으로 공간을 이동
            str = str.PadRight((str.Length + len) - byteCount);

            // PadRight above adds len minus byteCount spaces, one space per missing byte, so a
            // string that fits fills exactly len byte positions: "abc" with len 5 becomes "abc  ".
            // A 2-character string that Encoding.Default counts as 4 bytes gets 6 spaces with len
            // 10, so it is 8 characters long but 10 bytes wide.
            return str;
        }

        /// <summary>
        /// 정해진 바이트 수 이상의 문자열만 반환
        /// </summary>
        /// <param name="str">필요한 문자열</param>
        /// <param name="len">바이트 크기</param>
        /// <returns></returns>
        private static string SubStringWidthPadLast(string str, int len)
        {
            // Counterpart of SubStringWidthPad: returns only the part that would be cut off, or an
            // empty string when the whole string fits in len bytes.
            var result = "";

            // 현재 문자열 Byte 를 넘어서는 문자열은 Byte 차이만큼 남긴다.
            int byteCount = Encoding.Default.GetByteCount(str);

            // 현재 문자열 Byte 보다 문자열 Byte 가 큰경우
            if (byteCount > len)
            {
                // 크기 지정 Byte 만큼 남기고 잘라낸다.
                int tempLen = 0;
                // Uses the same backward byte count as SubStringWidthPad, so both methods split at
                // the same index and together return every character exactly once.
                tempLen = str.Length - 1;
                while (byteCount > len)
                {
                    if (str[tempLen] > 127)
                        byteCount -= 2;
                    else
                        byteCount -= 1;

                    tempLen -= 1;
                }

                if (tempLen < str.Length)
                {
                    // Returns the characters after tempLen; for 40 ASCII characters and len 38,
                    // that is the last two characters, starting at index 38.
                    result = str.Substring(tempLen + 1, str.Length - (tempLen + 1));
                }
            }

            return result;
        }

        /// <summary>
        /// 크기 값에 따른 문자열 반환
        /// </summary>
        /// <param name="str">출력할 문자열</param>
        /// <param name="len">바이트 수</param>
        /// <returns></returns>
        private static string LoopSubStringByBytes(string str, int len)
        {
            // Each pass adds one line to the result, and each added line ends with a newline.
            var result = "";
            // Runs until no text is left; a null or empty input returns an empty string without
            // any pass.
            while (!string.IsNullOrEmpty(str))
            {
                // SubStringWidthPad gives the head of the remaining text at exactly len bytes,
                // with spaces filling a short final piece.
                result += SubStringWidthPad(str, len) + "\n";
                // SubStringWidthPadLast gives what is left after that head, and an empty result
                // ends the loop.
                str = SubStringWidthPadLast(str, len);
            }

            return result;
        }

        /// <summary>
        /// 숫자형 문자열을 반환
        /// </summary>
        /// <param name="amount"></param>
        /// <returns></returns>
        private static string ToAmountString(int amount)
        {
            // The "#,###" format prints nothing for zero and no leading zeros otherwise, and the
            // result is left-padded to at least 7 characters; longer figures are not cut. Under a
            // culture that groups with commas, 12500 gives " 12,500", 1234567 gives "1,234,567" (9
            // characters), and 0 gives seven spaces.
            var result = String.Format(CultureInfo.CurrentCulture, "{0:#,###}", amount).PadLeft(7);
            // Only zero leaves nothing but padding, so it is replaced by "0". That result is 1
            // character long, not 7, which changes the width that callers subtract from 38.
            if (string.IsNullOrEmpty(result.Trim()))
                result = "0";

            return result;
        }

        /// <summary>
        /// Builds a new list with the same length and order; the caller's list is not modified.
        /// </summary>
        private static List<string> RemoveLastSpace(List<string> optionList)
        {
            var result = new List<string>();
            foreach (var r in optionList)
            {
                // Null and empty entries are copied unchanged; this check also guards r.Last(),
                // which throws on an empty sequence.
                if (!string.IsNullOrEmpty(r) && r.Last() == ' ')
                {
                    // Removes exactly one trailing space, so "A  " becomes "A " and "A" is kept as
                    // is.
                    var option = r.Remove(r.Length - 1);
                    result.Add(option);
                }
                else
                {
                    result.Add(r);
                }
            }

            return result;
        }
    }
}
