/*
 * Saves the URL and key typed on the page as a JSON object with properties url and key, in
 * api.json and api2.json beside the executable; the coin pages read api.json.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Windows;
using System.Windows.Controls;

namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for Setting.xaml
    /// </summary>
    public partial class Setting : Page
    {
        public Setting()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            var config = new JObject(new JProperty("url", textBox1.Text), new JProperty("key", textBox2.Text));
            // Overwrites any earlier file; JObject.ToString writes indented JSON, while the
            // JsonTextWriter below writes the same object without indentation.
            System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "\\api.json", config.ToString());
            using (System.IO.StreamWriter sw = System.IO.File.CreateText(AppDomain.CurrentDomain.BaseDirectory + "\\api2.json"))
            using (JsonTextWriter writer = new JsonTextWriter(sw))
            {
                config.WriteTo(writer);
            }

            MessageBox.Show("Added Successfully");
        }
    }
}
