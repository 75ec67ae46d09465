/*
 * A WPF page that collects a numeric license ID and a password, passes them to License.Activate,
 * and reacts to the result. On success it confirms, then calls License.Validate and
 * NavigationAction.ActivationNavigation in that order. On failure it reads License.GetLastError
 * and passes it through ActivationErrorMessage, which turns the code after the first colon into a
 * message shown in a warning box. The input checks run first and stop at the first problem, moving
 * focus to the field that needs fixing.
 */
namespace Jalredex.PlusLoader.Presentation.Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Helper;
    using Utility;

    public partial class ActivationView : Page
    {
        public ActivationView()
        {
            InitializeComponent();
            // The version text is set once, at construction, and has to come after
            // InitializeComponent, because that call creates the named Activation element.
            Activation.Text = License.AppVersion;
        }

        /// <summary>
        /// Maps an error string of the form prefix:code to a user message. Only the second
        /// colon-separated part is used, and it is trimmed before each comparison, so " 5013" and
        /// "5013 " both match. An unrecognised code leaves the result empty. Input with no colon
        /// makes the index 1 lookup throw, and so does a null input; both land in the catch and
        /// return the generic system-identification message.
        /// </summary>
        private string ActivationErrorMessage(string error)
        {
            var value = string.Empty;
            try
            {
                // For example "Error: 5013" splits into "Error" and " 5013", so index 1 gives "
                // 5013". Anything after a second colon is dropped: "a:b:c" yields "b".
                error = error.Split(':')[1];
                // Codes 2 and 4 share a single message.
                if (error.Trim().Equals("2") || error.Trim().Equals("4"))
                {
                    value = "[Error2,4] The activation server could not be found. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("8"))
                {
                    value = "[Error-8] Incorrect Url for one of the Internet Communication Functions. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("9"))
                {
                    value = "[Error-9] The license file could not be created. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("13"))
                {
                    value = "[Error-13]No network connection to connect to Internet/Connection timeout. Verify connection or try disabling any firewall or Internet Security software. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("42"))
                {
                    value = "Insufficient user permission to registry. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("69"))
                {
                    value = "[Error-69]Incorrect activation code/Wrong Trigger Code seed value/Invalid trigger code number set inn the production option. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("70"))
                {
                    value = "[Error-70] Invalid Activation Code 2(RegKey2) entered to wrong trigger code product type combination. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("304"))
                {
                    value = "[Error-304] Key generated found. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("305"))
                {
                    value = "[Error-305] Modified HOSTS file to redirect to another server. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("309"))
                {
                    value = "[Error-309] Expired license cannot be activated. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("5006"))
                {
                    value = "[Error-5006] Security check failure. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("5008"))
                {
                    value = "[Error-5008] The License ID or the password was not validated. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("5010"))
                {
                    value = "[Error-5010] TheLicense ID doesnot belongs to this product. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("5012"))
                {
                    value = "[Error-5012] Invalid product version. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("5013"))
                {
                    value = "[Error-5013] You have reached your activation limit. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("5014"))
                {
                    value = "Invalid product option for type of given license. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("5016"))
                {
                    value = "The installation id has been deactivated. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("5017"))
                {
                    value = "Invalid License Status. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("5018"))
                {
                    value = "You have reached your deactivated limit. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("5021"))
                {
                    value = "[Error-21] Invalid IP Address. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("5022"))
                {
                    value = "[Error-22] Invalid System Time. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("2024"))
                {
                    value = "[Error-24] Invalid XML Documunt. Please contact support@licensing.example for futher assistance.";
                }
                else if (error.Trim().Equals("8080"))
                {
                    value = "[Error-8080] Modified HOSTS file to redirect to another server. Please contact support@licensing.example for futher assistance.";
                }
            }
            catch (Exception)
            {
                // Reached only when the split or trim throws, not when the code is merely unknown.
                value = "The system could not be identified as the one to which this license was issued.";
            }
            // When no branch matched, value is still empty, so the failure box then shows only the
            // "Activation Failed." heading and the blank line.
            return value;
        }

        /// <summary>
        /// Checks the form and then tries activation. The checks run in this order: ID present, ID
        /// parses as an int, password present. Each failed check shows a warning, focuses the
        /// offending control and returns before any License call is made.
        /// </summary>
        private void btnProceed_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int id;
                // The password is captured before validation. The emptiness check further down
                // reads the control again rather than using this variable, but both hold the same
                // text.
                var password = sftxtActivationKey.Password.ToString();
                if (string.IsNullOrEmpty(sftxtActivationId.Text))
                {
                    MessageBox.Show("Please enter a License ID.", "Activation", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    sftxtActivationId.Focus();
                    return;
                }

                // int.TryParse rejects letters and values outside the Int32 range, so "12a" and
                // "99999999999" both stop here. With its default style it accepts a leading sign
                // and surrounding whitespace, so " -5 " passes as -5.
                if (!int.TryParse(sftxtActivationId.Text, out id))
                {
                    MessageBox.Show("The License ID may only contain numbers.", "Activation", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    sftxtActivationId.Focus();
                    return;
                }

                if (!int.TryParse(sftxtActivationId.Text, out id))
                {
                    MessageBox.Show("The License ID may only contain numbers.", "Activation", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    sftxtActivationId.Focus();
                    return;
                }

                if (string.IsNullOrEmpty(sftxtActivationKey.Password.ToString()))
                {
                    MessageBox.Show("Enter your password.", "Activation", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    sftxtActivationKey.Focus();
                    return;
                }

                // Activate receives the parsed id and the password captured above.
                if (License.Activate(id, password))
                {
                    MessageBox.Show("License Activation Successful!", "Activation", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    // Validate runs only after a successful Activate, and before navigation leaves
                    // this page.
                    License.Validate();
                    NavigationAction.ActivationNavigation();
                }
                else
                {
                    // The last error text from License is translated; for example "x:5013" gives
                    // the activation-limit message. The box shows the heading, an empty line from
                    // the two NewLines, and then that message.
                    var error = ActivationErrorMessage(License.GetLastError());
                    MessageBox.Show("Activation Failed." + Environment.NewLine + Environment.NewLine + error, 
                        "Activation", 
                        MessageBoxButton.OK, 
                        MessageBoxImage.Exclamation);
                }
            }
            catch(Exception)
            {
                // Any exception from the checks or from the License and navigation calls is
                // rethrown unchanged to whoever raised the click.
                throw;
            }
        }
    }
}
