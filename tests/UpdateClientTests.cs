/*
 * Checks the updater's service client: GetLastVersion must name a version above 1.3, and its path
 * must serve the same bytes as the file under the server's data/Attachment folder.
 */
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Update.ServiceReference;
using Xunit;

[Collection("stand-in")]
public class UpdateClientTests
{
    private readonly StandInServer server;

    public UpdateClientTests(StandInServer server) => this.server = server;

    [Fact]
    public async Task LastVersionIsNewerAndItsPathDownloadsTheInstaller()
    {
        LastVersion last = new WebServiceSoapClient(server.Binding, server.Address).GetLastVersion();
        Assert.True(double.Parse(last.version, CultureInfo.InvariantCulture) > 1.3);

        // path is a full URL; cutting off BaseUrl and Content/Attachment/ leaves the part relative
        // to that folder.
        string relative = last.path.Substring((server.BaseUrl + "Content/Attachment/").Length);
        byte[] served = await new HttpClient().GetByteArrayAsync(last.path);
        Assert.Equal(File.ReadAllBytes(Path.Combine(server.DataDir, "Attachment", relative)), served);
    }
}
