// Stand-in for the market-data web API that the coin pages ask for prices; not the real service.
// Start: MarketServer.exe <port> <key> <coins file>, where the coins file is a JSON object of
// coin name to price in BTC. GET /?data=market&key=<key> answers {"data": [{"n": name,
// "p_btc": price}, ...]}, read from the file on each request; a wrong or missing key gets 401,
// another data value 400.
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace MarketServer
{
    class Program
    {
        static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + args[0] + "/");
            listener.Start();
            while (true)
            {
                var context = listener.GetContext();
                var query = context.Request.QueryString;
                string body = "";
                if (query["key"] != args[1]) context.Response.StatusCode = 401;
                else if (query["data"] != "market") context.Response.StatusCode = 400;
                else
                {
                    var coins = JObject.Parse(File.ReadAllText(args[2]));
                    body = new JObject(new JProperty("data", new JArray(
                        from coin in coins.Properties()
                        select new JObject(new JProperty("n", coin.Name), new JProperty("p_btc", coin.Value))))).ToString();
                    context.Response.ContentType = "application/json";
                }
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }
    }
}
