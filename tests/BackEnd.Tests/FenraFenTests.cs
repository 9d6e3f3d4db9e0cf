using System;
using System.Drawing;
using FenraFen;
using Xunit;

namespace BackEnd.Tests
{
    public class FenraFenTests
    {
        [Fact]
        public void QRCodeReadsBack()
        {
            using (Bitmap image = (Bitmap)QRCodeHelper.GetQRCodeImage(".M1234", 4))
            {
                var result = new ZXing.BarcodeReader().Decode(image);
                Assert.NotNull(result);
                Assert.Equal(".M1234", result.Text);
            }
        }

        [Fact]
        public void AutoCheckoutEmailIsAskedOfTheWebSite()
        {
            Guid visitEventId = Guid.NewGuid();
            var aes = new SimpleAES();
            using (var site = new SoapSite(request => aes.EncryptToString("<AutoCheckout><EmailSent>True</EmailSent><TryResend>False</TryResend></AutoCheckout>")))
            {
                var sender = new SendAutoCheckoutWithSMS("metadata=res://*/;provider=System.Data.SqlClient", site.BaseUrl, "acme", visitEventId);

                Assert.Equal("True", (string)sender.Response.Root.Element("EmailSent"));
                Assert.Equal("/acme/WebServices/EmailService.asmx", site.RequestPath);
                Assert.Equal(visitEventId.ToString(), aes.DecryptString(site.Argument("VisitEventId")));
            }
        }

        [Fact]
        public void SenderRepliesWithErrorWhenTheWebSiteCannotBeReached()
        {
            string baseUrl;
            using (var site = new SoapSite(request => ""))
                baseUrl = site.BaseUrl;

            var sender = new SendVisitorCheckoutWithSMSAudit("ef", baseUrl, "acme", Guid.NewGuid(), Guid.NewGuid(), 1, false, Guid.NewGuid());

            Assert.False(sender.EmailSent);
            Assert.False(sender.TryResend);
            Assert.NotEqual("Unknown", sender.ErrorMessage);
        }

        [Fact]
        public void SimpleAESDecryptsStoredHexAndRejectsForeignText()
        {
            var aes = new SimpleAES();
            byte[] cipher = Convert.FromBase64String(aes.EncryptToString("s3cret £"));
            Assert.Equal("s3cret £", aes.DecryptHexString(BitConverter.ToString(cipher).Replace("-", "")));
            Assert.ThrowsAny<Exception>(() => aes.DecryptString(Convert.ToBase64String(new byte[16])));
        }

        [Fact]
        public void ConvertExReadsRegistryValues()
        {
            Assert.Equal(30, ConvertEx.ToInt("30"));
            Assert.Equal(0, ConvertEx.ToInt(null));
            Assert.Equal(0, ConvertEx.ToInt("abc"));
            Assert.True(ConvertEx.ToBool("True"));
            Assert.True(ConvertEx.ToBool("1"));
            Assert.False(ConvertEx.ToBool("0", true));
            Assert.True(ConvertEx.ToBool(null, true));
            Assert.Equal("", ConvertEx.ToString(DBNull.Value));
            Assert.Equal("abc", ConvertEx.Truncate("abcdef", 3));
            Assert.Equal("Visit User Dates", ConvertEx.FromCamelCase("VisitUserDates", " "));
        }

        [Fact]
        public void QuarterHourRoundingRollsOverMidnight()
        {
            Assert.Equal(new DateTime(2024, 1, 2, 0, 0, 0), new DateTime(2024, 1, 1, 23, 50, 10).RoundUpToNearestQuarterHour());
            Assert.Equal(new DateTime(2024, 1, 1, 10, 15, 0), new DateTime(2024, 1, 1, 10, 0, 0).RoundUpToNearestQuarterHour());
        }
    }
}
