/*
 * Main window: it shows image3 and image4 on load and swaps the page shown in the pageContainer
 * frame when a navigation button is clicked. Each coin button and the settings button hides both
 * images first, then points pageContainer.Source at a relative XAML URI. The images then stay
 * hidden, since nothing in this class shows them again after a navigation. The pages do their own
 * fetching; the window only chooses which one is shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Newtonsoft.Json.Linq;

namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        { 
            
        }
        private void button1_MouseEnter(object sender, MouseEventArgs e)
        {
           

        }

        private void button1_DragOver(object sender, DragEventArgs e)
        {
          
        }

        private void button1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
           

            MessageBox.Show("");
        }

        /// <summary>
        /// Hides the two images before navigating so the loaded page is not covered; the other page
        /// buttons below repeat these same steps.
        /// </summary>
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            image3.Visibility = Visibility.Hidden;
            image4.Visibility = Visibility.Hidden;
            pageContainer.Source = new Uri("Luna.xaml", UriKind.RelativeOrAbsolute);

        }

        /// <summary>
        /// Makes the images visible at startup; they stay visible until a navigation handler hides
        /// them.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            image3.Visibility = Visibility.Visible;
            image4.Visibility = Visibility.Visible;
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            image3.Visibility = Visibility.Hidden;
            image4.Visibility = Visibility.Hidden;

            pageContainer.Source = new Uri("Fantom.xaml", UriKind.RelativeOrAbsolute);
        }

        private void button4_Click(object sender, RoutedEventArgs e)
        {
            image3.Visibility = Visibility.Hidden;
            image4.Visibility = Visibility.Hidden;
            pageContainer.Source = new Uri("Tether.xaml", UriKind.RelativeOrAbsolute);
             
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
           
        }

        private void button5_Click(object sender, RoutedEventArgs e)
        {
            image3.Visibility = Visibility.Hidden;
            image4.Visibility = Visibility.Hidden;
            pageContainer.Source = new Uri("Stellar.xaml", UriKind.RelativeOrAbsolute);
        }

        private void button6_Click(object sender, RoutedEventArgs e)
        {
            image3.Visibility = Visibility.Hidden;
            image4.Visibility = Visibility.Hidden;
            pageContainer.Source = new Uri("Setting.xaml", UriKind.RelativeOrAbsolute);
        }

        /// <summary>
        /// Unlike the other navigation handlers this one leaves image3 and image4 as they are, so
        /// they stay visible if no other page was opened before.
        /// </summary>
        private void button1_Click_1(object sender, RoutedEventArgs e)
        {
            pageContainer.Source = new Uri("www.xaml", UriKind.RelativeOrAbsolute);
        }

        private void image4_ImageFailed(object sender, ExceptionRoutedEventArgs e)
        {

        }
    }
}
