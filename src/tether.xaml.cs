/*
 * Reads a saved URL and key from api.json beside the executable, downloads market data from that
 * URL, and shows the BTC price listed for the coin named "Tether" in label1. Lookups search the
 * whole JSON tree by property name, so nesting depth does not matter. Names and prices are paired
 * by position.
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
    /// Interaction logic for tether.xaml, the Tether page
    /// </summary>
    public partial class Stacks : Page

    {

        private string[] coinNames;
        private string[] btcPrices;

        public Stacks()
        {
            InitializeComponent();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\api.json"))
            {
                MessageBox.Show("Save the API URL and key on the Setting page first.");
                return;
            }
            JObject Json = JObject.Parse(File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "\\api.json"));
            // Descendants searches every depth and keeps every match; if no "url" or "key" exists,
            // First() throws inside the try below and the error is shown.
            var serverUrl = (from p in Json.Descendants().OfType<JProperty>()
                             where p.Name == "url"
                             select p.Value.ToString()).ToArray();

            var key = (from p in Json.Descendants().OfType<JProperty>()
                       where p.Name == "key"
                       select p.Value.ToString()).ToArray();

            ServicePointManager.Expect100Continue = true;

            ServicePointManager.DefaultConnectionLimit = 9999;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;



            JObject Json2;
            try
            {
                string site = new WebClient().DownloadString(serverUrl.First() + "?data=market&key=" + key.First());

                Json2 = JObject.Parse(site);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }

            // Pairing by index assumes each "n" has its "p_btc" in the same order, e.g. names [A,
            // Tether] with prices [0.1, 0.00002] puts "0.00002" in label1.
            coinNames = (from p in Json2.Descendants().OfType<JProperty>()
                         where p.Name == "n"
                         select p.Value.ToString()).ToArray();

            btcPrices = (from p in Json2.Descendants().OfType<JProperty>()
                         where p.Name == "p_btc"
                         select p.Value.ToString()).ToArray();
            // Reached only after a successful download and parse; failures return earlier and
            // leave label2 as it was.
            label2.Visibility = Visibility.Hidden;

            // Stops at the shorter array and scans at most 1001 entries.
            for (int i = 0; i <= 1000 && i < coinNames.Length && i < btcPrices.Length; i++)

            {
                // There is no break, so a repeated "Tether" leaves the last price, and a missing
                // one leaves label1 unchanged.
                if (coinNames[i] == "Tether")

                    label1.Content = btcPrices[i];

            }


        }

        private void Button_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {

            // Shows label2 again after a successful click has hidden it.
            label2.Visibility = Visibility.Visible;
        }

    }

}
