/*
 * Tests shared value types without the broker: Date parsing, ordering and Excel formatting, the
 * gateway model's length check, and CookieInfo's copy of a Cookie.
 */
using System.ComponentModel.DataAnnotations;
using System.Net;
using CALVINOR.API_Common;
using Launcher.DirGatewayApiClient.Model;
using Launcher.Types;

namespace CALVINOR.API.Launcher.Tests;

public class SharedTypesTests
{
    [Fact]
    public void DateParsesOrdersNullFirstAndFormatsForExcel()
    {
        var date = Date.Parse("20240131");
        Assert.Equal("20240131", date.ToString());
        Assert.Equal("2024/01/31", date.ToExcelValue());
        Assert.True(date.CompareTo(Date.Parse("20240201")) < 0);
        // A Date holding null sorts before any real date, and its Excel value is null.
        Assert.True(new Date(null).CompareTo(date) < 0);
        Assert.True(date.CompareTo(new Date(null)) > 0);
        Assert.Null(new Date(null).ToExcelValue());
        // Only the eight-digit yyyyMMdd form parses; a dashed date throws FormatException.
        Assert.Throws<FormatException>(() => Date.Parse("2024-01-31"));
    }

    [Fact]
    public void GatewayModelRejectsAnOverLongField()
    {
        // Seven characters pass and eight fail, and the single error names only Accd.
        Assert.Empty(new WEB3RcAcceptInfo(accd: "4567890").Validate(new ValidationContext(new object())));
        var result = Assert.Single(new WEB3RcAcceptInfo(accd: "45678901").Validate(new ValidationContext(new object())));
        Assert.Equal(["Accd"], result.MemberNames);
    }

    [Fact]
    public void CookieInfoKeepsNameValuePathAndDomain()
    {
        var info = new LoginSessions.CookieInfo(new Cookie("AWSALB", "v1", "/", "gateway.example"));
        Assert.Equal(("AWSALB", "v1", "/", "gateway.example"), (info.Key, info.Value, info.Path, info.Domain));
    }
}
