namespace Zenvitor.ZenbeVex.Resource {
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   查找具有 "" 的类型的本地化
        ///   字符串。
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        internal class ResourceLang {
            
            private static global::System.Resources.ResourceManager resourceMan;
            
            /// <summary>
            /// While this stays null, each lookup uses the calling thread's CurrentUICulture. That
            /// lets the language icons follow whatever UI culture is chosen at the time of the
            /// call.
            /// </summary>
            private static global::System.Globalization.CultureInfo resourceCulture;
            
            /// <summary>
            /// All members are static, so no instance is ever needed; the constructor exists only
            /// for the generator's pattern.
            /// </summary>
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            internal ResourceLang() {
            }
            
            /// <summary>
            ///   返回此类使用的缓存的 ResourceManager 实例。
            /// </summary>
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            internal static global::System.Resources.ResourceManager ResourceManager {
                get {
                    // Creation is lazy and unlocked. Two threads may each build a manager and the
                    // last write wins. Both point at the same embedded data, so either one gives
                    // the same lookups.
                    if (object.ReferenceEquals(resourceMan, null)) {
                        // The base name must equal the manifest name of the embedded .resources
                        // file, which comes from the default namespace plus the .resx name. If the
                        // namespace or file is renamed without this string, construction still
                        // succeeds, but the first GetObject throws
                        // MissingManifestResourceException.
                        global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Zenvitor.ZenbeVex.Resource.ResourceLang", typeof(ResourceLang).Assembly);
                        resourceMan = temp;
                    }
                    return resourceMan;
                }
            }
            
            /// <summary>
            ///   使用此强类型资源类，为所有资源查找
            ///   重写当前线程的 CurrentUICulture 属性。
            /// </summary>
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            internal static global::System.Globalization.CultureInfo Culture {
                get {
                    return resourceCulture;
                }
                set {
                    // This is a static field shared by every thread and every caller of this
                    // class. Once set, it overrides each thread's CurrentUICulture for all later
                    // lookups until it is set back to null.
                    resourceCulture = value;
                }
            }

            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap ce {
                get {
                    // The lookup falls back from the specific culture to its parent and then to
                    // the neutral resources. If no level has this name, GetObject returns null, so
                    // the property yields null rather than throwing.
                    object obj = ResourceManager.GetObject("ce", resourceCulture);
                    // The cast throws InvalidCastException if the entry under this name was stored
                    // as something other than a Bitmap, such as an icon or a string.
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap ce_2x {
                get {
                    // The _2x entries are the double-resolution counterparts. Callers choosing
                    // between a pair must keep both names in the resource file, or the missing one
                    // comes back null.
                    object obj = ResourceManager.GetObject("ce_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }

            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap da {
                get {
                    object obj = ResourceManager.GetObject("da", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }

            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap da_2x {
                get {
                    object obj = ResourceManager.GetObject("da_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }

            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap de {
                get {
                    object obj = ResourceManager.GetObject("de", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }

            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap de_2x {
                get {
                    object obj = ResourceManager.GetObject("de_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }

            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap en {
                get {
                    // Each language name here is a resource key, not a culture name passed to the
                    // manager. The culture used is resourceCulture or the thread's UI culture,
                    // never the property's own name.
                    object obj = ResourceManager.GetObject("en", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }

            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap en_2x {
                get {
                    object obj = ResourceManager.GetObject("en_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap es {
                get {
                    object obj = ResourceManager.GetObject("es", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap es_2x {
                get {
                    object obj = ResourceManager.GetObject("es_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap ey {
                get {
                    object obj = ResourceManager.GetObject("ey", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap ey_2x {
                get {
                    object obj = ResourceManager.GetObject("ey_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap fr {
                get {
                    object obj = ResourceManager.GetObject("fr", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap fr_2x {
                get {
                    object obj = ResourceManager.GetObject("fr_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }

            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap it {
                get {
                    object obj = ResourceManager.GetObject("it", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap it_2x {
                get {
                    object obj = ResourceManager.GetObject("it_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }

            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap jp {
                get {
                    object obj = ResourceManager.GetObject("jp", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap jp_2x {
                get {
                    object obj = ResourceManager.GetObject("jp_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap ma {
                get {
                    object obj = ResourceManager.GetObject("ma", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap ma_2x {
                get {
                    object obj = ResourceManager.GetObject("ma_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap ne {
                get {
                    object obj = ResourceManager.GetObject("ne", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap ne_2x {
                get {
                    object obj = ResourceManager.GetObject("ne_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap no {
                get {
                    object obj = ResourceManager.GetObject("no", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap no_2x {
                get {
                    object obj = ResourceManager.GetObject("no_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap po {
                get {
                    object obj = ResourceManager.GetObject("po", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap po_2x {
                get {
                    object obj = ResourceManager.GetObject("po_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap por {
                get {
                    // "por" and "pt" are separate keys with separate images. Changing either one
                    // leaves the other as it is.
                    object obj = ResourceManager.GetObject("por", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }

            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap por_2x {
                get {
                    object obj = ResourceManager.GetObject("por_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap pt {
                get {
                    object obj = ResourceManager.GetObject("pt", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap pt_2x {
                get {
                    object obj = ResourceManager.GetObject("pt_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap sl {
                get {
                    object obj = ResourceManager.GetObject("sl", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap sl_2x {
                get {
                    object obj = ResourceManager.GetObject("sl_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap su {
                get {
                    object obj = ResourceManager.GetObject("su", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap su_2x {
                get {
                    object obj = ResourceManager.GetObject("su_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap sv {
                get {
                    object obj = ResourceManager.GetObject("sv", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap sv_2x {
                get {
                    object obj = ResourceManager.GetObject("sv_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap tu {
                get {
                    object obj = ResourceManager.GetObject("tu", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap tu_2x {
                get {
                    object obj = ResourceManager.GetObject("tu_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap tw {
                get {
                    object obj = ResourceManager.GetObject("tw", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap tw_2x {
                get {
                    object obj = ResourceManager.GetObject("tw_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap zh {
                get {
                    // As with every getter here, the key string must match the name in the
                    // resource file exactly, including case and underscores. A mismatch gives
                    // null, not a compile error.
                    object obj = ResourceManager.GetObject("zh", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap zh_2x {
                get {
                    object obj = ResourceManager.GetObject("zh_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
        }
}
