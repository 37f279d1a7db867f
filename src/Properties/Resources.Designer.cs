namespace Scanner.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("Scanner.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap accept_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("accept_16x16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static string AnalogOutputTypeDescription
        {
            get
            {
                return ResourceManager.GetString("AnalogOutputTypeDescription", resourceCulture);
            }
        }

        internal static Bitmap blue_loading_32x32
        {
            get
            {
                object obj = ResourceManager.GetObject("blue_loading_32x32", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static string BrightnessDescription
        {
            get
            {
                return ResourceManager.GetString("BrightnessDescription", resourceCulture);
            }
        }

        internal static Bitmap delete_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("delete_16x16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static string DeviceNameDescription
        {
            get
            {
                return ResourceManager.GetString("DeviceNameDescription", resourceCulture);
            }
        }

        internal static string DeviceNumberDescription
        {
            get
            {
                return ResourceManager.GetString("DeviceNumberDescription", resourceCulture);
            }
        }

        internal static string DisplayMeasureTimeDescription
        {
            get
            {
                return ResourceManager.GetString("DisplayMeasureTimeDescription", resourceCulture);
            }
        }

        internal static string DisplaySensitivityValueDescription
        {
            get
            {
                return ResourceManager.GetString("DisplaySensitivityValueDescription", resourceCulture);
            }
        }

        internal static string DownTresholdValueDescription
        {
            get
            {
                return ResourceManager.GetString("DownTresholdValueDescription", resourceCulture);
            }
        }

        internal static string DownTresholdValueDescription9258
        {
            get
            {
                return ResourceManager.GetString("DownTresholdValueDescription9258", resourceCulture);
            }
        }

        internal static string DownTresholdValueDescription92XX
        {
            get
            {
                return ResourceManager.GetString("DownTresholdValueDescription92XX", resourceCulture);
            }
        }

        internal static string DownTresholdValueDescriptionX58
        {
            get
            {
                return ResourceManager.GetString("DownTresholdValueDescriptionX58", resourceCulture);
            }
        }

        internal static Bitmap error_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("error_16x16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap folder_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("folder_16x16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static string IndicatorTypeDescription
        {
            get
            {
                return ResourceManager.GetString("IndicatorTypeDescription", resourceCulture);
            }
        }

        internal static Bitmap logo
        {
            get
            {
                object obj = ResourceManager.GetObject("logo", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static string MaxVisibleValueDescription
        {
            get
            {
                return ResourceManager.GetString("MaxVisibleValueDescription", resourceCulture);
            }
        }

        internal static string MinVisibleValueDescription
        {
            get
            {
                return ResourceManager.GetString("MinVisibleValueDescription", resourceCulture);
            }
        }

        internal static string PointPositionDescription
        {
            get
            {
                return ResourceManager.GetString("PointPositionDescription", resourceCulture);
            }
        }

        internal static string PortSpeedDescription
        {
            get
            {
                return ResourceManager.GetString("PortSpeedDescription", resourceCulture);
            }
        }

        internal static Bitmap refresh_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("refresh_16x16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static string RelayDelayDescription
        {
            get
            {
                return ResourceManager.GetString("RelayDelayDescription", resourceCulture);
            }
        }

        internal static string RSNominalValueDescription
        {
            get
            {
                return ResourceManager.GetString("RSNominalValueDescription", resourceCulture);
            }
        }

        internal static Bitmap save_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("save_16x16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap update_16x16
        {
            get
            {
                object obj = ResourceManager.GetObject("update_16x16", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap update_16x16_2
        {
            get
            {
                object obj = ResourceManager.GetObject("update_16x16_2", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static Bitmap update_16x16_3
        {
            get
            {
                object obj = ResourceManager.GetObject("update_16x16_3", resourceCulture);
                return (Bitmap)obj;
            }
        }

        internal static string UpTresholdValueDescription
        {
            get
            {
                return ResourceManager.GetString("UpTresholdValueDescription", resourceCulture);
            }
        }

        internal static string UpTresholdValueDescription9258
        {
            get
            {
                return ResourceManager.GetString("UpTresholdValueDescription9258", resourceCulture);
            }
        }

        internal static string UpTresholdValueDescription92XX
        {
            get
            {
                return ResourceManager.GetString("UpTresholdValueDescription92XX", resourceCulture);
            }
        }

        internal static string UpTresholdValueDescriptionX58
        {
            get
            {
                return ResourceManager.GetString("UpTresholdValueDescriptionX58", resourceCulture);
            }
        }
    }
}
