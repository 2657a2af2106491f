using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Newtonsoft.Json.Linq;
using System.Net;
namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for Fantom.xaml
    /// </summary>
    public partial class Bitcoin : Page
    {
        public Bitcoin()
        {
            InitializeComponent();
        }
        private string[] coinNames;
        private string[] btcPrices;
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Shows the second name of the last response; does nothing before a fetch or when the
            // response has fewer than two names.
            if (coinNames != null && coinNames.Length > 1) MessageBox.Show(coinNames[1]);
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {

            // Same steps as the Stellar page; the file must hold url and key or this handler throws.
            if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\api.json"))
            {
                MessageBox.Show("Save the API URL and key on the Setting page first.");
                return;
            }
            JObject myjsonobj = JObject.Parse(System.IO.File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "\\api.json"));
            var url = (from p in myjsonobj.Descendants().OfType<JProperty>() where p.Name == "url" select (p.Value).ToString()).ToArray();
            var key = (from p in myjsonobj.Descendants().OfType<JProperty>() where p.Name == "key" select (p.Value).ToString()).ToArray();

            ServicePointManager.Expect100Continue = true;
            ServicePointManager.DefaultConnectionLimit = 9999;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls;

            // Overrides the protocol set just above, leaving TLS 1.2 alone.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            var myWebClient = new WebClient();
            JObject myjsonobj2;
            try
            {
                string myjsoncontent = myWebClient.DownloadString(url[0] + "?data=market&key=" + key[0]);

                myjsonobj2 = JObject.Parse(myjsoncontent);
            }
            catch (Exception ex)
            {
                // No answer, a bad URL or a reply that isn't JSON: say so and keep the last price.
                MessageBox.Show(ex.Message);
                return;
            }
            // Each name in coinNames pairs with the price at the same index in btcPrices; the loop
            // below relies on that pairing.
            coinNames = (from p in myjsonobj2.Descendants().OfType<JProperty>() where p.Name == "n" select p.Value.ToString()).ToArray();
            btcPrices = (from p in myjsonobj2.Descendants().OfType<JProperty>() where p.Name == "p_btc" select p.Value.ToString()).ToArray();
            label2.Visibility = Visibility.Hidden;
            // Bounded by both lists and by 1000, so a short or mismatched response cannot index
            // past either array.
            for (var coinindex = 0; coinindex <= 1000 && coinindex < coinNames.Length && coinindex < btcPrices.Length; coinindex++)
            {
                // The label keeps its last value when no entry is named Fantom.
                if (coinNames[coinindex] == "Fantom") label1.Content = btcPrices[coinindex];
            }
        }

        private void Button_MouseEnter(object sender, MouseEventArgs e)
        {
            label2.Visibility = Visibility.Visible;
        }
    }
}
