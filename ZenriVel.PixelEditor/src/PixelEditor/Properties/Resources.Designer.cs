namespace ZenriVel.PixelEditor.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class is auto-generated, so don't update it manually. 
    // This class was auto-generated with the StronglyTypedResource builder. 
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        #region Fields

        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        #endregion

        #region Constructors

        internal Resources()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenriVel.PixelEditor.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        /// <summary>
        ///   Gets the down arrow image.
        /// </summary>
        internal static global::System.Drawing.Bitmap DownArrow
        {
            get
            {
                object temp = ResourceManager.GetObject("DownArrow", resourceCulture);
                return ((global::System.Drawing.Bitmap)(temp));
            }
        }
        /// <summary>
        ///   gif of spinning circle
        /// </summary>
        internal static global::System.Drawing.Bitmap LoadingAnimation
        {
            get
            {
                object temp = ResourceManager.GetObject("LoadingAnimation", resourceCulture);
                return ((global::System.Drawing.Bitmap)(temp));
            }
        }
        internal static global::System.Drawing.Bitmap QuestionMark
        {
            get
            {
                object temp = ResourceManager.GetObject("QuestionMark", resourceCulture);
                return ((global::System.Drawing.Bitmap)(temp));
            }
        }
        /// <summary>
        ///   Gets the image used to redo an action.
        /// </summary>
        internal static global::System.Drawing.Bitmap Redo
        {
            get
            {
                object temp = ResourceManager.GetObject("Redo", resourceCulture);
                return ((global::System.Drawing.Bitmap)(temp));
            }
        }
        /// <summary>
        ///   Gets the image used to undo the last action.
        /// </summary>
        internal static global::System.Drawing.Bitmap Undo
        {
            get
            {
                object temp = ResourceManager.GetObject("Undo", resourceCulture);
                return ((global::System.Drawing.Bitmap)(temp));
            }
        }
        /// <summary>
        ///   Gets the up arrow image.
        /// </summary>
        internal static global::System.Drawing.Bitmap UpArrow
        {
            get
            {
                object temp = ResourceManager.GetObject("UpArrow", resourceCulture);
                return ((global::System.Drawing.Bitmap)(temp));
            }
        }
        /// <summary>
        ///   Gets an exclamation point inside a triangle.
        /// </summary>
        internal static global::System.Drawing.Bitmap WarningSign
        {
            get
            {
                object temp = ResourceManager.GetObject("WarningSign", resourceCulture);
                return ((global::System.Drawing.Bitmap)(temp));
            }
        }

        #endregion

        internal static global::System.Drawing.Bitmap play_all {
            get {
                object obj = ResourceManager.GetObject("play_all", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap warning {
            get {
                object obj = ResourceManager.GetObject("warning", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap GreenCircleCheckIcon {
            get {
                object obj = ResourceManager.GetObject("GreenCircleCheckIcon", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap stop {
            get {
                object obj = ResourceManager.GetObject("stop", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap play_visible {
            get {
                object obj = ResourceManager.GetObject("play_visible", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap pause {
            get {
                object obj = ResourceManager.GetObject("pause", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap tsPaste {
            get {
                object obj = ResourceManager.GetObject("tsPaste", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap tsCut {
            get {
                object obj = ResourceManager.GetObject("tsCut", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap tsCopy {
            get {
                object obj = ResourceManager.GetObject("tsCopy", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap play_from_here {
            get {
                object obj = ResourceManager.GetObject("play_from_here", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap play_to_here {
            get {
                object obj = ResourceManager.GetObject("play_to_here", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
