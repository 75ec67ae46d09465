using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Jalredex.PlusLoader.Library.Model;

namespace Jalredex.PlusLoader.Library
{
    /// <summary>
    /// Checks what the calibration's own attributes leave out and keeps the message for the
    /// screen that shows it.
    /// </summary>
    public static class ValidationHelper
    {
        /// <summary>
        /// Errors of the last check, one per line; empty when it found none.
        /// </summary>
        public static string ValidationMessage { get; set; }

        /// <summary>
        /// Calibration skips DensityCalibration in its own validation, so the density constants
        /// are validated here directly, with all their attributes.
        /// </summary>
        public static void ValidateCalibration(Calibration calibration)
        {
            var results = new List<ValidationResult>();
            Validator.TryValidateObject(calibration.DensityCalibration,
                new ValidationContext(calibration.DensityCalibration, null, null), results, true);

            ValidationMessage = string.Join(Environment.NewLine, results.Select(result => result.ErrorMessage));
        }
    }
}
