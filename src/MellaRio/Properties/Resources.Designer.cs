namespace MellaRio.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("MellaRio.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap ClearIcEep
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ClearIcEep", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ReadJigEep
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ReadJigEep", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap refresh2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("refresh2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap settings
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("settings", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VerifyIcEep
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VerifyIcEep", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap WriteIcEep
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("WriteIcEep", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap WriteJigEep
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("WriteJigEep", resourceCulture); }
        }
    }
}
