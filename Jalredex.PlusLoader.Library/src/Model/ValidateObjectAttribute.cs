/*
 * Extends data-annotation validation into nested objects. ValidateObjectAttribute, placed on a
 * property, runs Validator.TryValidateObject over the property's value with all properties
 * checked. It wraps any failures in a CompositeValidationResult, whose summary message names the
 * field group and whose Results keep each inner failure. A null value passes, leaving null checks
 * to Required.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Jalredex.PlusLoader.Library.Model
{
    internal class ValidateObjectAttribute : ValidationAttribute
    {
        private string displayName { get; set; }
        public ValidateObjectAttribute(string DisplayName)
        {
            displayName = DisplayName;
        }
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var results = new List<ValidationResult>();

            if (value != null)
            {
                var context = new ValidationContext(value, null, null);
                // Checks one level only: an inner property that holds an object is not descended
                // into unless it carries this attribute too.
                Validator.TryValidateObject(value, context, results, true);
            }

            if (results.Count != 0)
            {
                // The summary always says the fields cannot be empty, whatever the inner cause. A
                // MoistureConstant with E = 1.1234567 under Moisture Calibration Constants reports
                // that text, and the pattern message appears only in Results.
                var compositeResults = new CompositeValidationResult($"Field(s) at {displayName} cannot be empty.");
                results.ForEach(compositeResults.AddResult);

                return compositeResults;
            }

            return ValidationResult.Success;
        }
    }
    public class CompositeValidationResult : ValidationResult
    {
        private readonly List<ValidationResult> _results = new List<ValidationResult>();

        public IEnumerable<ValidationResult> Results
        {
            get
            {
                return _results;
            }
        }

        public CompositeValidationResult(string errorMessage) : base(errorMessage) { }
        public CompositeValidationResult(string errorMessage, IEnumerable<string> memberNames) : base(errorMessage, memberNames) { }
        protected CompositeValidationResult(ValidationResult validationResult) : base(validationResult) { }

        public void AddResult(ValidationResult validationResult)
        {
            _results.Add(validationResult);
        }
    }
}
