namespace Comet.ServiceUtils.Resources {
    /// <summary>
    ///   En klasse til opslag af lokaliserede strenge o.l.
    /// </summary>
    // Denne klasse er oprettet automatisk af StronglyTypedResourceBuilder
    // klassen via værktøjet ResGen eller Visual Studio.
    // Hvis De vil foretage ændringer, skal De redigere .ResX-filen og derefter geninstallere ResGen
    // .NET SDK's Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StrLocal {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StrLocal() {
        }
        
        /// <summary>
        ///   Returnerer RessourceManager-ObjektCachen, der anvendes af denne klasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Comet.ServiceUtils.Resources.StrLocal", typeof(StrLocal).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Tilsidesætter den aktuelle tråds CurrentUICulture-egenskab for alle
        ///   ressourceopslag ved hjælp af denne stærkt indtastede ressourceklasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Slår en lokaliseret streng op, der svarer til Debug file logger:
        /// </summary>
        internal static string FixServUtilsDebugFileLogger {
            get {
                return ResourceManager.GetString("FixServUtilsDebugFileLogger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Slår en lokaliseret streng op, der svarer til Loggers:
        /// </summary>
        internal static string FixServUtilsDebugLoggers {
            get {
                return ResourceManager.GetString("FixServUtilsDebugLoggers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Slår en lokaliseret streng op, der svarer til Will log:.
        /// </summary>
        internal static string FixServUtilsDebugWhat {
            get {
                return ResourceManager.GetString("FixServUtilsDebugWhat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Slår en lokaliseret streng op, der svarer til Debug:({0}).
        /// </summary>
        internal static string FmtServUtilsDebugTitle {
            get {
                return ResourceManager.GetString("FmtServUtilsDebugTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Slår en lokaliseret streng op, der svarer til Event log: {0}, Event source: {1}.
        /// </summary>
        internal static string FmtServUtilsDebugToString {
            get {
                return ResourceManager.GetString("FmtServUtilsDebugToString", resourceCulture);
            }
        }
    }
}
