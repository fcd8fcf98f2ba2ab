namespace CALDose.Properties {
    /// <summary>
    ///   Uma classe de recurso fortemente tipado para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Essa classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache utilizada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CALDose.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam esta classe de recurso fortemente tipado.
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
        ///   Pesquisa um icon(Icon) localizado.
        /// </summary>
        internal static System.Drawing.Icon app {
            get {
                object obj = ResourceManager.GetObject("app", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um array de byte localizado.
        /// </summary>
        internal static byte[] ArquivoImagensFantomas {
            get {
                object obj = ResourceManager.GetObject("ArquivoImagensFantomas", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        /// <summary>
        ///   Procura uma string localizada.
        /// </summary>
        internal static string ArquivoNomesExames {
            get {
                return ResourceManager.GetString("ArquivoNomesExames", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa um bitmap localizado.
        /// </summary>
        internal static System.Drawing.Bitmap CaldoseEN {
            get {
                object obj = ResourceManager.GetObject("CaldoseEN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um bitmap localizado.
        /// </summary>
        internal static System.Drawing.Bitmap CaldosePT {
            get {
                object obj = ResourceManager.GetObject("CaldosePT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Procura uma string localizada.
        /// </summary>
        internal static string Examinations_5 {
            get {
                return ResourceManager.GetString("Examinations_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa um bitmap localizado.
        /// </summary>
        internal static System.Drawing.Bitmap FashSta_Frontal {
            get {
                object obj = ResourceManager.GetObject("FashSta_Frontal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um bitmap localizado.
        /// </summary>
        internal static System.Drawing.Bitmap FashSta_Frontal_PA {
            get {
                object obj = ResourceManager.GetObject("FashSta_Frontal_PA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um bitmap localizado.
        /// </summary>
        internal static System.Drawing.Bitmap FashSta_Lateral {
            get {
                object obj = ResourceManager.GetObject("FashSta_Lateral", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um bitmap localizado.
        /// </summary>
        internal static System.Drawing.Bitmap FashStaSB_Frontal {
            get {
                object obj = ResourceManager.GetObject("FashStaSB_Frontal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um bitmap localizado.
        /// </summary>
        internal static System.Drawing.Bitmap FashSup_Frontal {
            get {
                object obj = ResourceManager.GetObject("FashSup_Frontal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um bitmap localizado.
        /// </summary>
        internal static System.Drawing.Bitmap FashSup_Frontal_PA {
            get {
                object obj = ResourceManager.GetObject("FashSup_Frontal_PA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um bitmap localizado.
        /// </summary>
        internal static System.Drawing.Bitmap FashSup_Lateral {
            get {
                object obj = ResourceManager.GetObject("FashSup_Lateral", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um bitmap localizado.
        /// </summary>
        internal static System.Drawing.Bitmap MashSta_Frontal {
            get {
                object obj = ResourceManager.GetObject("MashSta_Frontal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um bitmap localizado.
        /// </summary>
        internal static System.Drawing.Bitmap MashSta_Frontal_PA {
            get {
                object obj = ResourceManager.GetObject("MashSta_Frontal_PA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um bitmap localizado.
        /// </summary>
        internal static System.Drawing.Bitmap MashSta_Lateral {
            get {
                object obj = ResourceManager.GetObject("MashSta_Lateral", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um bitmap localizado.
        /// </summary>
        internal static System.Drawing.Bitmap MashStaSB_Frontal {
            get {
                object obj = ResourceManager.GetObject("MashStaSB_Frontal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um bitmap localizado.
        /// </summary>
        internal static System.Drawing.Bitmap MashSup_Frontal {
            get {
                object obj = ResourceManager.GetObject("MashSup_Frontal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um bitmap localizado.
        /// </summary>
        internal static System.Drawing.Bitmap MashSup_Frontal_PA {
            get {
                object obj = ResourceManager.GetObject("MashSup_Frontal_PA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Pesquisa um bitmap localizado.
        /// </summary>
        internal static System.Drawing.Bitmap MashSup_Lateral {
            get {
                object obj = ResourceManager.GetObject("MashSup_Lateral", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
