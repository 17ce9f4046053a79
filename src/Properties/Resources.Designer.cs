namespace DecMECMesh.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("DecMECMesh.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static string Base {
            get {
                return ResourceManager.GetString("Base");
            }
        }
        
        internal static System.Drawing.Bitmap DROP1PG {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("DROP1PG")));
            }
        }
        
        internal static string TemplateH2O {
            get {
                return ResourceManager.GetString("TemplateH2O");
            }
        }
        
        internal static string Usage {
            get {
                return ResourceManager.GetString("Usage");
            }
        }
    }
}
