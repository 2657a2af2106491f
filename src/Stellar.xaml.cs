/*
 * Stellar page: on a click it reads the saved URL and key, downloads market data, and shows in
 * label1 the p_btc value paired with the name Stellar. Names and prices stay in fields between
 * clicks, and a failed download leaves label1 and the fields unchanged. label2 is hidden after
 * each successful fetch and shown again when the pointer enters the button.
 */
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
    /// Interaction logic for Stellar.xaml
    /// </summary>
    public partial class Stellar : Page
    {
        public Stellar()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Null until the first successful fetch; each fetch replaces both arrays.
        /// </summary>
        private string[] coinNames;
        private string[] btcPrices;
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Reads the file the settings page writes; throws if it is not valid JSON.
            if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\api.json"))
            {
                MessageBox.Show("Save the API URL and key on the Setting page first.");
                return;
            }
            JObject myjsonobj = JObject.Parse(System.IO.File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "\\api.json"));
            // Descendants matches url at any depth and url[0] takes the first; if the file has no
            // url or key, the array is empty and indexing it below throws inside the try, which
            // shows the error and returns.
            var url = (from p in myjsonobj.Descendants().OfType<JProperty>() where p.Name == "url" select (p.Value).ToString()).ToArray();
            var key = (from p in myjsonobj.Descendants().OfType<JProperty>() where p.Name == "key" select (p.Value).ToString()).ToArray();

            ServicePointManager.Expect100Continue = true;
            ServicePointManager.DefaultConnectionLimit = 9999;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls;

            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            var myWebClient = new WebClient();
            JObject myjsonobj2;
            try
            {
                // A url value U and key K give the request U?data=market&key=K, with the key
                // appended as typed.
                string myjsoncontent = myWebClient.DownloadString(url[0] + "?data=market&key=" + key[0]);

                myjsonobj2 = JObject.Parse(myjsoncontent);
            }
            catch (Exception ex)
            {
                // No answer, a bad URL or a reply that isn't JSON: say so and keep the last price.
                MessageBox.Show(ex.Message);
                return;
            }
            coinNames = (from p in myjsonobj2.Descendants().OfType<JProperty>() where p.Name == "n" select p.Value.ToString()).ToArray();
            btcPrices = (from p in myjsonobj2.Descendants().OfType<JProperty>() where p.Name == "p_btc" select p.Value.ToString()).ToArray();
            label2.Visibility = Visibility.Hidden;
            // Stops at index 1000 or the end of the shorter array, so at most 1001 pairs are
            // checked; with names [Bitcoin, Stellar] and prices [a, b], label1 becomes b.
            for (var coinindex = 0; coinindex <= 1000 && coinindex < coinNames.Length && coinindex < btcPrices.Length; coinindex++)
            {
                // Looks for the name Stellar; the last match wins.
                if (coinNames[coinindex] == "Stellar") label1.Content = btcPrices[coinindex];
            }

            
        }

        private void Button_MouseEnter(object sender, MouseEventArgs e)
        {
            label2.Visibility = Visibility.Visible;
        }
        
    }

}
