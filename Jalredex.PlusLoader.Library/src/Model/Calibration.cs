/*
 * Data-annotation models for gauge calibration constants, checked by
 * System.ComponentModel.DataAnnotations validation rather than by any logic of their own.
 * Calibration and ThinLayerCalibration are process-wide singletons, so whatever one caller sets
 * through Instance is what every other caller later reads and validates. Calibration reaches its
 * nested constant groups through ValidateObject, which runs the nested object's own Required and
 * RegularExpression attributes and bundles their failures. The nullable decimal and int members
 * let an unfilled entry be null, which Required rejects and RegularExpression lets pass.
 * CalibrationWebServiceModel carries no validation attributes.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace Jalredex.PlusLoader.Library.Model
{
    /// <summary>
    /// This class contains all calibration constant.
    /// </summary>
    public class Calibration
    {
        #region Initialization
        /// <summary>
        /// Created once by the static constructor, and the private constructor keeps it the only
        /// Calibration object.
        /// </summary>
        private static readonly Calibration instance;
        private Calibration() {}
        /// <summary>
        /// An explicit static constructor makes the instance get built on first access to the type,
        /// not earlier.
        /// </summary>
        static Calibration()
        {
            instance = new Calibration();
        }

        /// <summary>
        /// Returns the same object on every call, and its properties are settable, so a change made
        /// anywhere is seen by every caller.
        /// </summary>
        public static Calibration Instance
        {
            get
            {
                return instance;
            }
        }
        #endregion
        /// <summary>
        /// Carries no validation attribute, so it never affects whether the object validates.
        /// </summary>
        public bool IsReady { get; set; }
        /// <summary>
        /// Required on a string rejects null, empty and whitespace-only values.
        /// </summary>
        [Required]
        public string SerialNumber { get; set; }

        /// <summary>
        /// ValidateObject here validates the string itself, and a string has no annotated
        /// properties, so only Required can fail for this field.
        /// </summary>
        [Required(ErrorMessage = "Calibration Date field cannot be empty.")]
        [ValidateObject("Calibration Date")]
        public string CalibrationDate { get; set; }
        /// <summary>
        /// Has no Required or ValidateObject attribute, so validating Calibration accepts null here
        /// and does not check the A, B and C patterns below. Those patterns apply only when a
        /// DensityCalibrationConstant is validated on its own.
        /// </summary>
        public DensityCalibrationConstant DensityCalibration { get; set; }

        /// <summary>
        /// Required rejects a null group, and ValidateObject then checks that every count inside it
        /// is present.
        /// </summary>
        [Required]
        [ValidateObject("Calibration Standard Counts")]
        public  StandardCalibrationConstant StandardCalibrationConstant { get; set; }

        /// <summary>
        /// Both E and F must be present and within their decimal limits for this group to pass.
        /// </summary>
        [Required]
        [ValidateObject("Moisture Calibration Constants")]
        public MoistureConstant MoistureConstant { get; set; }
    }

    /// <summary>
    /// Holds twelve each of A, B and C constants. A and B allow up to five decimal places and C up
    /// to six, and none is required, so any of them may stay null.
    /// </summary>
    public class DensityCalibrationConstant
    {
        /// <summary>
        /// RegularExpression turns the decimal into text and needs the whole text to match: an
        /// optional minus, at least one digit, then optionally a point and up to five digits. So
        /// 12.34567 and -3 pass and 12.345678 fails. 1.500000 fails too, because a decimal keeps
        /// its trailing zeros in its text. A null value skips the check.
        /// </summary>
        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? A10 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? A11 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? A12 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? A2 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? A3 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? A4 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? A5 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? A6 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? A7 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? A8 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? A9 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? A1 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? B10 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? B11 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? B12 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? B2 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? B3 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? B4 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? B5 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? B6 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? B7 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? B8 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? B9 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? B1 { get; set; }

        /// <summary>
        /// C constants use the same pattern with up to six decimal places, so 0.123456 passes and
        /// 0.1234567 fails.
        /// </summary>
        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,6})?$", ErrorMessage = "It cannot have more than 6 decimal point value")]
        public decimal? C10 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,6})?$", ErrorMessage = "It cannot have more than 6 decimal point value")]
        public decimal? C11 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,6})?$", ErrorMessage = "It cannot have more than 6 decimal point value")]
        public decimal? C12 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,6})?$", ErrorMessage = "It cannot have more than 6 decimal point value")]
        public decimal? C2 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,6})?$", ErrorMessage = "It cannot have more than 6 decimal point value")]
        public decimal? C3 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,6})?$", ErrorMessage = "It cannot have more than 6 decimal point value")]
        public decimal? C4 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,6})?$", ErrorMessage = "It cannot have more than 6 decimal point value")]
        public decimal? C5 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,6})?$", ErrorMessage = "It cannot have more than 6 decimal point value")]
        public decimal? C6 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,6})?$", ErrorMessage = "It cannot have more than 6 decimal point value")]
        public decimal? C7 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,6})?$", ErrorMessage = "It cannot have more than 6 decimal point value")]
        public decimal? C8 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,6})?$", ErrorMessage = "It cannot have more than 6 decimal point value")]
        public decimal? C9 { get; set; }


        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,6})?$", ErrorMessage = "It cannot have more than 6 decimal point value")]
        public decimal? C1 { get; set; }
    }
    /// <summary>
    /// MoistureConstants.
    /// </summary>
    public class MoistureConstant
    {
        /// <summary>
        /// E allows six decimal places and F five. Required makes null fail, where the pattern
        /// alone would let it pass.
        /// </summary>
        [Required]
        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,6})?$", ErrorMessage = "It cannot have more than 6 decimal point value")]
        public decimal? E { get; set; }

        [Required]
        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,5})?$", ErrorMessage = "It cannot have more than 5 decimal point value")]
        public decimal? F { get; set; }
    }
    /// <summary>
    ///StandardCalibrationConstant.
    /// </summary>
    public class StandardCalibrationConstant
    {
        /// <summary>
        /// Required on int? rejects null, which is how an empty count entry is caught. Any integer
        /// passes, including zero or a negative one.
        /// </summary>
        [Required]
        public int? DensitySystem1 { get; set; }

        /// <summary>
        /// DefaultValue is metadata only and sets nothing, so this property still starts null and
        /// fails Required until it is assigned.
        /// </summary>
        [Required]
        [DefaultValue(0)]
        public int? DensitySystem2 { get; set; }
        
        [Required]
        public int? Moisture { get; set; }
    }
    /// <summary>
    /// This class contains all thin layer calibration constants.
    /// </summary>
    public class ThinLayerCalibration
    {
        #region Initialization
        /// <summary>
        /// The single shared instance, built by the static constructor and reached only through
        /// Instance.
        /// </summary>
        private static readonly ThinLayerCalibration instance;

        private ThinLayerCalibration() { }

        static ThinLayerCalibration()
        {
            instance = new ThinLayerCalibration();
        }

        public static ThinLayerCalibration Instance
        {
            get
            {
                return instance;
            }
        }
        #endregion
        /// <summary>
        /// Each of the twelve constants is required and may have up to sixteen decimal places. For
        /// example, 0.0000000000000001 passes and one more digit fails. The order of the attributes
        /// does not change how they are checked.
        /// </summary>
        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,16})?$", ErrorMessage ="It cannot have more than 16 decimal point value")]
        [Required]
        public decimal? A1 { get; set; }
        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,16})?$", ErrorMessage = "It cannot have more than 16 decimal point value")]

        [Required]
        public decimal? B1 { get; set; }
        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,16})?$", ErrorMessage = "It cannot have more than 16 decimal point value")]

        [Required]
        public decimal? C1 { get; set; }
        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,16})?$", ErrorMessage = "It cannot have more than 16 decimal point value")]

        [Required]
        public decimal? A2 { get; set; }
        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,16})?$", ErrorMessage = "It cannot have more than 16 decimal point value")]

        [Required]
        public decimal? B2 { get; set; }
        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,16})?$", ErrorMessage = "It cannot have more than 16 decimal point value")]

        [Required]
        public decimal? C2 { get; set; }
        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,16})?$", ErrorMessage = "It cannot have more than 16 decimal point value")]

        [Required]
        public decimal? P1 { get; set; }
        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,16})?$", ErrorMessage = "It cannot have more than 16 decimal point value")]

        [Required]
        public decimal? Q1 { get; set; }
        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,16})?$", ErrorMessage = "It cannot have more than 16 decimal point value")]

        [Required]
        public decimal? R1 { get; set; }
        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,16})?$", ErrorMessage = "It cannot have more than 16 decimal point value")]

        [Required]
        public decimal? P2 { get; set; }
        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,16})?$", ErrorMessage = "It cannot have more than 16 decimal point value")]

        [Required]
        public decimal? Q2 { get; set; }
        [RegularExpression(@"^-?[0-9]+(\.[0-9]{0,16})?$", ErrorMessage = "It cannot have more than 16 decimal point value")]

        [Required]
        public decimal? R2 { get; set; }
    }

    /// <summary>
    /// A flat record with no validation attributes. Constant holds text rather than a number, and
    /// CustomerID is the only int here that can be null.
    /// </summary>
    public class CalibrationWebServiceModel
    {
        public int ConstantID { get; set; }
        public int GaugeSerialNo { get; set; }
        public string Constant { get; set; }  
        public int LicenseID { get; set; }  
        public string  CustomerName { get; set; }  
        public int UserDefinedNumber { get; set; }  
        public int? CustomerID { get; set; }
    }
}
