/*
 * Runs HTTPRequest from Lua against an HttpListener on a free loopback port that echoes each
 * request back, so a test sees both what was sent and which callback got the answer. The
 * constructor starts the server, registers the HTTP wrappers, adds ExtHttp and defines req and
 * done in Lua. Every callback writes the global got as one pipe-separated line: tag, status,
 * restart count, bytes received, file name, error and response text. Wait starts a request and
 * steps frames until got is set, since callbacks reach Lua only on frame steps.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class HttpTests : GameTest
    {
        readonly HttpListener server = new HttpListener();

        public HttpTests()
        {
            int port = FreePort();
            string url = "http://127.0.0.1:" + port + "/";
            server.Prefixes.Add(url);
            server.Start();
            Task.Run(Serve);
            Lua(Lua_ExtHttp.reg, Lua_HTTPRequest.reg, Lua_HTTPResponse.reg);
            Add<ExtHttp>();
            Set("url", url);
            Set("port", port);
            // closed names a second free port that nothing listens on, used to get a refused
            // connection.
            Set("closed", "http://127.0.0.1:" + FreePort() + "/");
            Run(@"function done(tag) return function(r)
                      got = table.concat({tag, r.StatusCode, r.restartcount, r.Received, tostring(r.FileName), tostring(r.Error), r:GetResponseText()}, '|')
                  end end
                  function req(u, method, timeout) got = nil return HTTPRequest(u, method, timeout or 2000, done('ok'), done('err')) end");
        }

        static int FreePort()
        {
            // Port 0 lets the system pick a free port, which is read and then released for the
            // listener to take.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        async Task Serve()
        {
            while (server.IsListening)
            {
                HttpListenerContext c = await server.GetContextAsync();
                // Each request is answered on its own task, so a sleeping request does not hold up
                // the others.
                _ = Task.Run(() => Answer(c));
            }
        }

        // echoes method, target, the X-A header, content type and body; /status/N answers N, /sleep/N waits N ms
        static async Task Answer(HttpListenerContext c)
        {
            var q = c.Request;
            // The path starts with a slash, so p[0] is empty and p[1] is the first segment.
            string[] p = q.Url.AbsolutePath.Split('/');
            if (p[1] == "status") c.Response.StatusCode = int.Parse(p[2]);
            if (p[1] == "sleep") await Task.Delay(int.Parse(p[2]));
            // Parts are joined by single spaces, so empty ones leave runs of spaces: a GET with no
            // content type or body ends in two spaces.
            string echo = q.HttpMethod + " " + q.RawUrl + " " + q.Headers["X-A"] + " " + q.ContentType + " " + new StreamReader(q.InputStream).ReadToEnd();
            // Closing can throw once the client has gone, such as after its timeout; the error is
            // ignored.
            try { c.Response.Close(Encoding.UTF8.GetBytes(echo), false); } catch { }
        }

        // steps frames until a callback sets got, for at most 5 s
        string Wait(string code)
        {
            Run(code);
            // 250 tries of 20 ms bound the wait at five seconds.
            for (int i = 0; i < 250 && Run("return got") == null; i++)
            {
                Thread.Sleep(20);
                Engine.Step(0.02f);
            }
            return (string)Run("return got");
        }

        public override void Dispose()
        {
            // Closing the listener turns IsListening false and ends the Serve loop.
            server.Close();
            base.Dispose();
        }

        [Fact]
        public void GetSendsHeadersAndGivesTheResponseText()
        {
            // Received is 14, the length of "GET /a?b=1 v  ". FileName and Error print as nil on
            // success.
            Assert.Equal("ok|200|0|14|nil|nil|GET /a?b=1 v  ",
                Wait("local q = req(url .. 'a?b=1', 'GET') q:AddHeader('X-A', 'v') q:Start()"));
        }

        [Fact]
        public void PostSendsRawDataOrFormFieldsWithTheContentType()
        {
            Assert.EndsWith("POST /p  application/json {\"a\":1}",
                Wait("local q = req(url .. 'p', 'POST') q:SetPostData('{\"a\":1}') q.ContentType = 'application/json' q:Start()"));
            // Once form fields are added the raw data is not sent: the body is the urlencoded
            // fields, with the space in 'x y' as +.
            Assert.EndsWith("PUT /p  application/x-www-form-urlencoded a=1&b=x+y",
                Wait("local q = req(url .. 'p', 'PUT') q:SetPostData('raw') q:AddPostData('a', '1') q:AddPostData('b', 'x y') q:Start()"));
        }

        [Fact]
        public void DownloadIsSavedUnderTheSavePathAndFileName()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            Set("dir", dir);
            string file = Path.Combine(dir, "f.txt");
            // The nine echoed bytes are written to dir/f.txt, and the file path is reported back.
            Assert.Equal("ok|200|0|9|" + file + "|nil|GET /f   ",
                Wait("local q = req(url .. 'f', 'GET') q:SetSavePath(dir) q:SetFileName('f.txt') q:Start()"));
            Assert.Equal("GET /f   ", File.ReadAllText(file));
            // A 404 reaches the error callback with its reason text, and no file is written for
            // it.
            Assert.StartsWith("err|404|0|18|nil|Not Found|",
                Wait("local q = req(url .. 'status/404', 'GET') q:SetSavePath(dir) q:SetFileName('g.txt') q:Start()"));
            Assert.False(File.Exists(Path.Combine(dir, "g.txt")));
            Directory.Delete(dir, true);
        }

        [Theory]
        [InlineData("url .. 'status/500', 'GET'", "err|500|0|18|nil|Internal Server Error|GET /status/500   ")]
        [InlineData("closed, 'GET'", "err|-1|0|0|nil|Connection refused (127.0.0.1:")]
        [InlineData("url, 'BAD METHOD'", "err|-1|0|0|nil|")]
        [InlineData("url .. 'sleep/1000', 'GET', 100", "err|-1|0|0|nil|The request was canceled due to the configured HttpClient.Timeout of 0.1 seconds")]
        public void FailuresReachTheErrorCallback(string args, string expected)
        {
            Assert.StartsWith(expected, Wait("req(" + args + "):Start()"));
            Assert.Equal(-1.0, Run("return HTTPRequest.ERR_EXCEPTION"));
        }

        [Fact]
        public void ResponseCarriesTheRestartCountOfWhenItWasSentAndOlderOnesAreDropped()
        {
            // The response carries the restart count that was current when the request was sent.
            Assert.StartsWith("ok|200|3|",
                Wait("ExtHttp.GetInstance().m_restartcount = 3 req(url, 'GET'):Start()"));
            // The first request goes out with count 3, which is then raised to 4. Only the slow
            // request, sent at 4, sets got, so the earlier answer is dropped even though it
            // arrives first.
            Assert.StartsWith("ok|200|4|", Wait(@"req(url, 'GET'):Start() ExtHttp.GetInstance().m_restartcount = 4
                                                   req(url .. 'sleep/300', 'GET'):Start()"));
        }

        [Fact]
        public void ProxyIsUsedWhenGiven()
        {
            string target = (string)Run("return closed .. 'x'");
            // The proxy is the echo server, so the request to the closed port arrives there and
            // the echo shows the absolute URL as the target.
            Assert.EndsWith("|nil|nil|GET " + target + "   ",
                Wait("local q = req(closed .. 'x', 'GET') q:SetProxy('127.0.0.1', port) q:Start()"));
        }

        [Fact]
        public void ResponseFromBytesGivesItsTextAndSavesIt()
        {
            string file = Path.GetTempFileName();
            Set("file", file);
            // A response built from a string holds its bytes, three here, and can save them to a
            // file.
            Assert.Equal("abc 3", Run("local r = HTTPResponse('abc') r:SaveResponseToFile(file) return r:GetResponseText() .. ' ' .. r.Received"));
            Assert.Equal("abc", File.ReadAllText(file));
            // A response built without data reports zero bytes received.
            Assert.Equal("0", Run("return tostring(HTTPResponse().Received)"));
            File.Delete(file);
        }
    }
}
