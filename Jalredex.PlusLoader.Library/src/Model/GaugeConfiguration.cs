/*
 * Holds the gauge configuration as one process-wide singleton, whose settable model, operation
 * type, visibility, port and serial number properties are shared by every caller of Instance.
 */
using System;

namespace Jalredex.PlusLoader.Library.Model
{
    public class GaugeConfiguration
    {
        #region Initialization
        private static readonly GaugeConfiguration instance;

        private GaugeConfiguration() { }

        static GaugeConfiguration()
        {
            instance = new GaugeConfiguration();
        }

        public static GaugeConfiguration Instance
        {
            get
            {
                return instance;
            }
        }
        #endregion
        public GaugeModel GaugeModel { get; set; }
        public OperationType OperationType { get; set; }
        public Boolean Visible { get; set; }
        /// <summary>
        /// Port and serial number are stored as text, with no format check here.
        /// </summary>
        public string PortNumber { get; set; }
        public string SerialNo { get; set; }
    }
    
}
