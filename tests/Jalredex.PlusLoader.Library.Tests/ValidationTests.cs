/*
 * Validates calibration models through their data annotations, and density constants through
 * ValidationHelper, which catches decimal-place limits that the annotations let through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Jalredex.PlusLoader.Library;
using Jalredex.PlusLoader.Library.Model;
using Xunit;

namespace Jalredex.PlusLoader.Library.Tests
{
    public class ValidationTests
    {
        private static List<ValidationResult> Validate(object model)
        {
            var results = new List<ValidationResult>();
            // The final true checks every property attribute, not only Required ones.
            Validator.TryValidateObject(model, new ValidationContext(model, null, null), results, true);
            return results;
        }

        [Fact]
        public void Calibration_reports_a_missing_date_counts_and_moisture_constants()
        {
            // A filled calibration, which the last assertion shows has no errors.
            Calibration calibration = GaugeConstantHelperTests.FilledCalibration();
            calibration.CalibrationDate = null;
            // DensitySystem1 = 0 still counts as filled; only the two unset counts are reported.
            calibration.StandardCalibrationConstant = new StandardCalibrationConstant { DensitySystem1 = 0 };
            calibration.MoistureConstant = new MoistureConstant { E = 1m };

            List<ValidationResult> results = Validate(calibration);

            // Each empty group gives one message.
            Assert.Equal(new[]
            {
                "Calibration Date field cannot be empty.",
                "Field(s) at Calibration Standard Counts cannot be empty.",
                "Field(s) at Moisture Calibration Constants cannot be empty."
            }, results.Select(result => result.ErrorMessage));
            // The counts error is composite and names the nested members left empty.
            var counts = Assert.IsType<CompositeValidationResult>(results[1]);
            Assert.Equal(new[] { "DensitySystem2", "Moisture" }, counts.Results.SelectMany(result => result.MemberNames));
            Assert.Empty(Validate(GaugeConstantHelperTests.FilledCalibration()));
        }

        [Fact]
        public void Thin_layer_constants_are_all_required()
        {
            ThinLayerCalibration thin = ThinLayerCalibration.Instance;
            // Nulls every writable property on Instance, which leaves twelve required-field
            // errors.
            typeof(ThinLayerCalibration).GetProperties().Where(p => p.CanWrite).ToList().ForEach(p => p.SetValue(thin, null));

            Assert.Equal(12, Validate(thin).Count);
        }

        [Fact]
        public void Density_constants_are_checked_through_ValidationHelper()
        {
            Calibration calibration = GaugeConstantHelperTests.FilledCalibration();
            // A1 gets six decimals and C12 seven, one past each limit the messages state.
            calibration.DensityCalibration.A1 = 1.234567m;
            calibration.DensityCalibration.C12 = 1.1234567m;

            // The annotations accept both values.
            Assert.Empty(Validate(calibration));
            // ValidationHelper reports both, joined by newlines, in its static ValidationMessage.
            ValidationHelper.ValidateCalibration(calibration);
            Assert.Equal("It cannot have more than 5 decimal point value" + Environment.NewLine
                + "It cannot have more than 6 decimal point value", ValidationHelper.ValidationMessage);

            // A valid calibration leaves the message empty, so it is reset on each call.
            ValidationHelper.ValidateCalibration(GaugeConstantHelperTests.FilledCalibration());
            Assert.Equal(string.Empty, ValidationHelper.ValidationMessage);
        }
    }
}
