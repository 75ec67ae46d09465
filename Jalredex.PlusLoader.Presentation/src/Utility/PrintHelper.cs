/*
 * Turns the current gauge calibration into a plain-text report and prints it.
 * CreateCalibrationforPrinting pulls calibration and thin-layer data from
 * GaugeConfigurationAction. It builds the text in stages, passing each stage's result back in as
 * the first format argument, and enables the print view's print button once text exists.
 * PrintGaugeConstant takes that text, lets the user confirm the standard print dialog, and prints
 * it as a single-paragraph FlowDocument.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Jalredex.PlusLoader.Library.Model;
using Jalredex.PlusLoader.Presentation.Views;

namespace Jalredex.PlusLoader.Presentation.Utility
{
    public static class PrintHelper
    {
        public static string CreateCalibrationforPrinting()
        {
           // Both data sets are fetched outside the try block, so failures here go straight to the
           // caller. Thin-layer data is fetched even though only 3451 models print it.
           Calibration gaugecalibration = GaugeConfigurationAction.GetCalibrationDataforPrint();
          ThinLayerCalibration thinlayercalibration= GaugeConfigurationAction.GetThinLayerDataforPrint();

            try
            { 
            string print = string.Empty;
            // Without a calibration date the method returns an empty string and leaves the print
            // button as it was.
            if (gaugecalibration.CalibrationDate != null)
            {

                // The 3451 header lists both density systems across ten lines. Other models get
                // nine lines and print DensitySystem2 as their single density standard.
                if (GaugeConfigurationAction.Is3451Model)
                {
                    // print is still empty here, so += acts as plain assignment. F and B values
                    // pass through an inner string.Format that appends a unit; for example, an F
                    // of 2.5 prints as "F*1000 = 2.5 m3/kg".
                    print += string.Format("Gauge Serial Number = {0}" + Environment.NewLine +
                                 "Date of Calibration = {1} " + Environment.NewLine +
                                 "Moisture Standard calibration = {2}" + Environment.NewLine +
                                   "Density System1 = {3}" + Environment.NewLine +
                                   "Density System2 = {4}" + Environment.NewLine +
                                    "E = {5}" + Environment.NewLine +
                                    "F*1000 = {6}" + Environment.NewLine +
                                    "A at BS Position = {7}" + Environment.NewLine +
                                "B*1000 at BS Position = {8}" + Environment.NewLine +
                                "C at BS Position = {9}" + Environment.NewLine,

                                   gaugecalibration.SerialNumber, gaugecalibration.CalibrationDate, gaugecalibration.StandardCalibrationConstant.Moisture,
                                    gaugecalibration.StandardCalibrationConstant.DensitySystem1, gaugecalibration.StandardCalibrationConstant.DensitySystem2,
                                    gaugecalibration.MoistureConstant.E, string.Format("{0} m3/kg", gaugecalibration.MoistureConstant.F), gaugecalibration.DensityCalibration.A1,
                                    string.Format("{0} m3/kg", gaugecalibration.DensityCalibration.B1), gaugecalibration.DensityCalibration.C1);
                }
                else
                {
                    print = string.Format("Gauge Serial Number = {0}" + Environment.NewLine +
                               "Date of Calibration = {1} " + Environment.NewLine +
                               "Moisture Standard calibration = {2}" + Environment.NewLine +
                               "Density Standard Calibration = {3}" + Environment.NewLine +
                               "E = {4}" + Environment.NewLine +
                               "F*1000 = {5}" + Environment.NewLine +
                               "A at BS Position = {6}" + Environment.NewLine +
                               "B*1000 at BS Position = {7}" + Environment.NewLine +
                               "C at BS Position = {8}" + Environment.NewLine,

                                 gaugecalibration.SerialNumber, gaugecalibration.CalibrationDate, gaugecalibration.StandardCalibrationConstant.Moisture,
                                  gaugecalibration.StandardCalibrationConstant.DensitySystem2,
                                  gaugecalibration.MoistureConstant.E, string.Format("{0} m3/kg", gaugecalibration.MoistureConstant.F), gaugecalibration.DensityCalibration.A1,
                                  string.Format("{0} m3/kg", gaugecalibration.DensityCalibration.B1), gaugecalibration.DensityCalibration.C1);
                }
                // Each later stage passes the text so far as {0} and appends new lines after it,
                // so the report runs: header, positions 2 to 6, positions 7 to 12, then thin
                // layer. This format uses {0} to {15} for sixteen arguments. Adding a line needs
                // both a new index and a matching argument, because an index beyond the argument
                // list throws FormatException.
                print = string.Format("{0}A at 2\" Position = {1}" + Environment.NewLine +
                            "B*1000 at 2\" Position = {2}" + Environment.NewLine +
                           "C at 2\" Position = {3}" + Environment.NewLine +
                           "A at 3\" Position = {4}" + Environment.NewLine +
                           "B*1000 at 3\" Position = {5}" + Environment.NewLine +
                           "C at 3\" Position = {6}" + Environment.NewLine +
                           "A at 4\" Position = {7}" + Environment.NewLine +
                           "B*1000 at 4\" Position = {8}" + Environment.NewLine +
                           "C at 4\" Position = {9}" + Environment.NewLine +
                           "A at 5\" Position = {10}" + Environment.NewLine +
                           "B*1000 at 5\" Position = {11}" + Environment.NewLine +
                           "C at 5\" Position = {12}" + Environment.NewLine +
                           "A at 6\" Position = {13}" + Environment.NewLine +
                           "B*1000 at 6\" Position = {14}" + Environment.NewLine +
                           "C at 6\" Position = {15}" + Environment.NewLine,
                           print, gaugecalibration.DensityCalibration.A2, string.Format("{0} m3/kg", gaugecalibration.DensityCalibration.B2)
                           , gaugecalibration.DensityCalibration.C2, gaugecalibration.DensityCalibration.A3, string.Format("{0} m3/kg", gaugecalibration.DensityCalibration.B3),
                           gaugecalibration.DensityCalibration.C3, gaugecalibration.DensityCalibration.A4,
                           string.Format("{0} m3/kg", gaugecalibration.DensityCalibration.B4), gaugecalibration.DensityCalibration.C4, gaugecalibration.DensityCalibration.A5,
                           string.Format("{0} m3/kg", gaugecalibration.DensityCalibration.B5), gaugecalibration.DensityCalibration.C5, gaugecalibration.DensityCalibration.A6,
                           string.Format("{0} m3/kg", gaugecalibration.DensityCalibration.B6), gaugecalibration.DensityCalibration.C6);
                // Positions 7 to 12 use placeholders {0} to {18} for nineteen arguments. Every B
                // value again gets the m3/kg suffix, while A and C values print as they come.
                print = string.Format("{0}A at 7\" Position = {1}" + Environment.NewLine +
                            "B*1000 at 7\" Position = {2}" + Environment.NewLine +
                           "C at 7\" Position = {3}" + Environment.NewLine +
                           "A at 8\" Position = {4}" + Environment.NewLine +
                           "B*1000 at 8\" Position = {5}" + Environment.NewLine +
                           "C at 8\" Position = {6}" + Environment.NewLine +
                           "A at 9\" Position = {7}" + Environment.NewLine +
                           "B*1000 at 9\" Position = {8}" + Environment.NewLine +
                           "C at 9\" Position = {9}" + Environment.NewLine +
                           "A at 10\" Position = {10}" + Environment.NewLine +
                           "B*1000 at 10\" Position = {11}" + Environment.NewLine +
                           "C at 10\" Position = {12}" + Environment.NewLine +
                           "A at A11\" Position = {13}" + Environment.NewLine +
                           "B*1000 at B11\" Position = {14}" + Environment.NewLine +
                           "C at C11\" Position = {15}" + Environment.NewLine +
                           "A at A12\" Position = {16}" + Environment.NewLine +
                           "B*1000 at B12\" Position = {17}" + Environment.NewLine +
                           "C at C12\" Position = {18}" + Environment.NewLine,
                           print, gaugecalibration.DensityCalibration.A7, string.Format("{0} m3/kg", gaugecalibration.DensityCalibration.B7)
                           , gaugecalibration.DensityCalibration.C7, gaugecalibration.DensityCalibration.A8, string.Format("{0} m3/kg", gaugecalibration.DensityCalibration.B8),
                           gaugecalibration.DensityCalibration.C8, gaugecalibration.DensityCalibration.A9,
                           string.Format("{0} m3/kg", gaugecalibration.DensityCalibration.B9), gaugecalibration.DensityCalibration.C9, gaugecalibration.DensityCalibration.A10,
                           string.Format("{0} m3/kg", gaugecalibration.DensityCalibration.B10), gaugecalibration.DensityCalibration.C10, gaugecalibration.DensityCalibration.A11,
                           string.Format("{0} m3/kg", gaugecalibration.DensityCalibration.B11), gaugecalibration.DensityCalibration.C11,
                           gaugecalibration.DensityCalibration.A12, string.Format("{0} m3/kg", gaugecalibration.DensityCalibration.B12), gaugecalibration.DensityCalibration.C12
                           );


                // Thin-layer constants are appended only for the 3451 model, so other models'
                // reports end after position 12.
                if (GaugeConfigurationAction.Is3451Model)
                {


                    // Thirteen arguments fill {0} to {12}. Unlike the density blocks, B and Q
                    // values carry no unit, and the last line has no trailing newline.
                    print = string.Format("{0}A at Thinlayer A1\" Position = {1}" + Environment.NewLine +
               "B at Thinlayer B1\" Position= {2}" + Environment.NewLine +
              "C at Thinlayer C1\" Position= {3}" + Environment.NewLine +
              "A at Thinlayer A2\" Postion = {4}" + Environment.NewLine +
              "B at Thinlayer B2\" Position = {5}" + Environment.NewLine +
              "C at Thinlayer C2\" Position = {6}" + Environment.NewLine +
              "P at Thinlayer P1\" Position= {7}" + Environment.NewLine +
              "Q at Thinlayer Q1\" Position= {8}" + Environment.NewLine +
              "R at Thinlayer R1\" Position= {9}" + Environment.NewLine +
              "P at Thinlayer P2\" Position = {10}" + Environment.NewLine +
              "Q at Thinlayer Q2\" Position = {11}" + Environment.NewLine +
              "R at Thinlayer R2\" Position = {12}",
               print, thinlayercalibration.A1, thinlayercalibration.B1, thinlayercalibration.C1,
               thinlayercalibration.A2, thinlayercalibration.B2, thinlayercalibration.C2, thinlayercalibration.P1,
               thinlayercalibration.Q1, thinlayercalibration.R1, thinlayercalibration.P2, thinlayercalibration.Q2, thinlayercalibration.R2);
                }

                // The print view's button is enabled only on this path, that is, when a
                // calibration date exists.
                MainLayout.Instance.PrintViewControl.btnPrint.IsEnabled = true;

            }
            // Any exception during formatting, such as one from a null sub-object, is rethrown to
            // the caller from the catch below.
            return print;
            }
            catch (Exception ex)
            { throw ex; }

        }


        /// <summary>
        /// Prints the text it is given; nothing is printed unless the user confirms the dialog.
        /// </summary>
        public static void PrintGaugeConstant(string printtext)
        {
            try
            {
                PrintDialog printDialog = new PrintDialog();
                // These three flags make the selected-pages, page-range and current-page options
                // available in the dialog, while AllPages stays the default choice.
                printDialog.SelectedPagesEnabled = true;
                printDialog.UserPageRangeEnabled = true;
                printDialog.CurrentPageEnabled = true;

                printDialog.PageRangeSelection = PageRangeSelection.AllPages;
                // One copy is asked for; the user may change the count in the dialog.
                printDialog.PrintTicket.CopyCount = 1;

                // ShowDialog returns a nullable bool, and GetValueOrDefault treats both Cancel and
                // null as false, so in those cases no document is built.
                if (printDialog.ShowDialog().GetValueOrDefault())
                {

                    // The whole text becomes a single Run in a single Paragraph, and the document
                    // paginator then splits it across pages.
                    FlowDocument document = new FlowDocument(new Paragraph(new Run(printtext)));
                    // Padding is measured in device-independent units of 1/96 inch, so 100 gives
                    // just over one inch of margin on every side.
                    document.PagePadding = new Thickness(100);

                    // The description string becomes the job name shown in the print queue.
                    printDialog.PrintDocument(((IDocumentPaginatorSource)document).DocumentPaginator, "Print Gauge Constant");
                }
            }
            catch (Exception ex)
            {
                // Shows the exception message, or the inner exception's full text when the message
                // is empty; the error is not passed back to the caller.
                MessageBox.Show(!string.IsNullOrEmpty(ex.Message) ? ex.Message : ex.InnerException.ToString());
            }
        }
    }
}
