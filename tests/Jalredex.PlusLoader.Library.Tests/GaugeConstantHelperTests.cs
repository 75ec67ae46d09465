/*
 * Checks the comma-separated line of CreateGaugeConstant by field index. FilledCalibration writes
 * distinct values into the shared Calibration singleton, and each test splits the line on commas
 * and compares slices. The 3451 test covers the full layout, and the 3430 test covers the shorter
 * line, empty nulls and culture.
 */
using System.Globalization;
using Jalredex.PlusLoader.Library;
using Jalredex.PlusLoader.Library.Model;
using Xunit;

// The models are shared singletons, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Jalredex.PlusLoader.Library.Tests
{
    public class GaugeConstantHelperTests
    {
        /// <summary>
        /// Fills the shared models with values that tell each field apart.
        /// </summary>
        internal static Calibration FilledCalibration()
        {
            // Each call overwrites the singleton's sections, so values one test changes are reset
            // for the next.
            Calibration calibration = Calibration.Instance;
            calibration.SerialNumber = "12345";
            calibration.CalibrationDate = "03/15/2020";
            calibration.StandardCalibrationConstant = new StandardCalibrationConstant { DensitySystem1 = 2100, DensitySystem2 = 2200, Moisture = 600 };
            calibration.MoistureConstant = new MoistureConstant { E = 0.123456m, F = -1.5m };
            calibration.DensityCalibration = new DensityCalibrationConstant
            {
                A1 = 1.1m, B1 = 1.2m, C1 = 1.3m, A2 = 2.1m, B2 = 2.2m, C2 = 2.3m, A12 = 12.1m, B12 = 12.2m, C12 = 12.3m
            };
            return calibration;
        }

        [Fact]
        public void Line_of_a_3451_has_every_field_where_MapGaugeConstant_reads_it()
        {
            ThinLayerCalibration thin = ThinLayerCalibration.Instance;
            thin.A1 = 0.1m; thin.B1 = 0.2m; thin.C1 = 0.3m; thin.A2 = 0.4m; thin.B2 = 0.5m; thin.C2 = 0.6m;
            thin.P1 = 0.7m; thin.Q1 = 0.8m; thin.R1 = 0.9m; thin.P2 = 1.7m; thin.Q2 = 1.8m; thin.R2 = 1.9m;

            string[] fields = GaugeConstantHelper.CreateGaugeConstant(GaugeModel._3451, FilledCalibration(), thin).Split(',');

            // 8 leading fields, plus 12 positions × 3 constants = 36, plus 12 thin-layer
            // constants, gives 56.
            Assert.Equal(56, fields.Length);
            Assert.Equal(new[] { "3451", "12345", "03/15/2020", "2100", "2200", "600", "0.123456", "-1.5" }, fields[..8]);
            Assert.Equal(new[] { "1.1", "1.2", "1.3", "2.1", "2.2", "2.3" }, fields[8..14]);
            // Position 12 starts at 8 + 11 × 3 = 41.
            Assert.Equal(new[] { "12.1", "12.2", "12.3" }, fields[41..44]);
            Assert.Equal(new[] { "0.1", "0.2", "0.3", "0.4", "0.5", "0.6", "0.7", "0.8", "0.9", "1.7", "1.8", "1.9" }, fields[44..]);
        }

        [Fact]
        public void Line_of_a_3430_stops_at_position_12_leaves_nulls_empty_and_ignores_the_culture()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // Under de-DE, -1.5 would be written "-1,5", adding a comma and shifting every later
            // field. The 44-field count and fields[7] check that the invariant culture is used.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Calibration calibration = FilledCalibration();
                calibration.StandardCalibrationConstant.DensitySystem1 = null;

                // ThinLayerCalibration.Instance may still hold another test's values; a 3430 line
                // must leave them out.
                string[] fields = GaugeConstantHelper.CreateGaugeConstant(GaugeModel._3430, calibration, ThinLayerCalibration.Instance).Split(',');

                Assert.Equal(44, fields.Length);
                Assert.Equal("3430", fields[0]);
                Assert.Equal("", fields[3]);
                Assert.Equal("-1.5", fields[7]);
                // Position 3's A (index 8 + 2 × 3) is never set, so it is expected empty.
                Assert.Equal("", fields[14]);
                Assert.Equal("12.3", fields[43]);
            }
            finally
            {
                // Restored so later tests run under the original culture.
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
