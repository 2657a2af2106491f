/*
 * A WPF page that shows one coin's BTC price. A button click reads the saved URL and key from
 * api.json, requests market data, and collects every "n" and "p_btc" value at any depth. It then
 * pairs these by index and puts the price of the "Terra" entry into label1. Hovering over the
 * button shows label2, and a successful fetch hides it again.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json.Linq;

namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for luna.xaml, the Luna page
    /// </summary>
    public partial class Tether : Page

    {
        /// <summary>
        /// Parallel to btcPrices by index, and replaced only by a fetch that succeeds.
        /// </summary>
        private string[] coinNames;
        private string[] btcPrices;

        public Tether()
        {
            InitializeComponent();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {

            // Reads api.json from the executable's directory and throws if it isn't valid JSON.
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\api.json"))
            {
                MessageBox.Show("Save the API URL and key on the Setting page first.");
                return;
            }
            JObject Json = JObject.Parse(File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "\\api.json"));
            var serverUrl = (from p in Json.Descendants().OfType<JProperty>()
                             where p.Name == "url"
                             select p.Value.ToString()).ToArray();

            var key = (from p in Json.Descendants().OfType<JProperty>()
                       where p.Name == "key"
                       select p.Value.ToString()).ToArray();


            // These ServicePointManager settings are process-wide, so they also apply to every
            // later request in the application.
            ServicePointManager.Expect100Continue = true;

            ServicePointManager.DefaultConnectionLimit = 9999;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls;
            // This replaces the previous assignment, so only TLS 1.2 stays enabled.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            JObject Json2;
            try
            {
                string site = new WebClient().DownloadString(serverUrl.First() + "?data=market&key=" + key.First());

                Json2 = JObject.Parse(site);
            }
            catch (Exception ex)
            {
                // No answer, a bad URL or a reply that isn't JSON: say so and keep the last price.
                MessageBox.Show(ex.Message);
                return;
            }

            coinNames = (from p in Json2.Descendants().OfType<JProperty>()
                         where p.Name == "n"
                         select p.Value.ToString()).ToArray();

            btcPrices = (from p in Json2.Descendants().OfType<JProperty>()
                         where p.Name == "p_btc"
                         select p.Value.ToString()).ToArray();
            label2.Visibility = Visibility.Hidden;

            // The loop stops after 1001 entries or at the shorter array. If several entries are
            // "Terra", the last one wins. With none, label1 keeps its old text.
            for (int i = 0; i <= 1000 && i < coinNames.Length && i < btcPrices.Length; i++)

            {
                if (coinNames[i] == "Terra")

                    label1.Content = btcPrices[i];

            }
        }

        private void Button_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            label2.Visibility = Visibility.Visible;



        }


    }

}
