using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jalredex.PlusLoader.Library.Model;

namespace Jalredex.PlusLoader.Library
{
    /// <summary>
    /// Builds the constants line that is written to the gauge and sent to the web service.
    /// </summary>
    public static class GaugeConstantHelper
    {
        /// <summary>
        /// Wire order of the thin-layer constants, fields 44 to 55 of a 3451 line.
        /// </summary>
        private static readonly string[] ThinLayerOrder = { "A1", "B1", "C1", "A2", "B2", "C2", "P1", "Q1", "R1", "P2", "Q2", "R2" };

        /// <summary>
        /// One comma-separated line in the layout MapGaugeConstant reads back: the model number,
        /// serial number, date, the three standard counts, E and F, A/B/C of positions 1 to 12,
        /// and for the 3451 the twelve thin-layer constants. Numbers use the invariant culture and
        /// a null value leaves its field empty.
        /// </summary>
        public static string CreateGaugeConstant(GaugeModel gaugeModel, Calibration calibration, ThinLayerCalibration thinLayer)
        {
            var fields = new List<object>
            {
                (int) gaugeModel,
                calibration.SerialNumber,
                calibration.CalibrationDate,
                calibration.StandardCalibrationConstant?.DensitySystem1,
                calibration.StandardCalibrationConstant?.DensitySystem2,
                calibration.StandardCalibrationConstant?.Moisture,
                calibration.MoistureConstant?.E,
                calibration.MoistureConstant?.F
            };

            for (int position = 1; position <= 12; position++)
            {
                foreach (string constant in new[] { "A", "B", "C" })
                {
                    fields.Add(calibration.DensityCalibration == null ? null
                        : typeof(DensityCalibrationConstant).GetProperty(constant + position).GetValue(calibration.DensityCalibration));
                }
            }

            if (gaugeModel == GaugeModel._3451)
            {
                fields.AddRange(ThinLayerOrder.Select(name => typeof(ThinLayerCalibration).GetProperty(name).GetValue(thinLayer)));
            }

            return string.Join(",", fields.Select(field => Convert.ToString(field, CultureInfo.InvariantCulture)));
        }
    }
}
