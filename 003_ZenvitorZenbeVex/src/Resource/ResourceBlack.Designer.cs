namespace Zenvitor.ZenbeVex.Resource {
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   查找具有 "" 的类型的本地化
        ///   字符串。
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
        internal class ResourceBlack {
            
            private static global::System.Resources.ResourceManager resourceMan;
            
            private static global::System.Globalization.CultureInfo resourceCulture;
            
            [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
            internal ResourceBlack() {
            }
            
            /// <summary>
            ///   返回此类使用的缓存的 ResourceManager 实例。
            /// </summary>
            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
            internal static global::System.Resources.ResourceManager ResourceManager {
                get {
                    if (object.ReferenceEquals(resourceMan, null)) {
                        global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Zenvitor.ZenbeVex.Resource.ResourceBlack", typeof(ResourceBlack).Assembly);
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
                    resourceCulture = value;
                }
            }

            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap android_micphoneblack {
                get {
                    object obj = ResourceManager.GetObject("android_micphoneblack", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap android_micphoneblack_2x {
                get {
                    object obj = ResourceManager.GetObject("android_micphoneblack_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap androidMobile2black_2x {
                get {
                    object obj = ResourceManager.GetObject("androidMobile2black_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap androidMobileblack_2x {
                get {
                    object obj = ResourceManager.GetObject("androidMobileblack_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap close__black_mobile2x {
                get {
                    object obj = ResourceManager.GetObject("close__black_mobile2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap close_black_mobile {
                get {
                    object obj = ResourceManager.GetObject("close_black_mobile", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap closeScreen_black_mobile {
                get {
                    object obj = ResourceManager.GetObject("closeScreen_black_mobile", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap closeScreen_black_mobile2x {
                get {
                    object obj = ResourceManager.GetObject("closeScreen_black_mobile2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap ipad_black_2x {
                get {
                    object obj = ResourceManager.GetObject("ipad_black_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap ipad_black_mike {
                get {
                    object obj = ResourceManager.GetObject("ipad_black_mike", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap ipad_black_mike_2x {
                get {
                    object obj = ResourceManager.GetObject("ipad_black_mike_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap ipad_home_black_down {
                get {
                    object obj = ResourceManager.GetObject("ipad_home_black_down", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap ipad_home_black_down_2x {
                get {
                    object obj = ResourceManager.GetObject("ipad_home_black_down_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap ipad_home_black_hover {
                get {
                    object obj = ResourceManager.GetObject("ipad_home_black_hover", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap ipad_home_black_hover_2x {
                get {
                    object obj = ResourceManager.GetObject("ipad_home_black_hover_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap ipad_home_black_normal {
                get {
                    object obj = ResourceManager.GetObject("ipad_home_black_normal", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap ipad_home_black_normal_2x {
                get {
                    object obj = ResourceManager.GetObject("ipad_home_black_normal_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap ipad2_black_2x {
                get {
                    object obj = ResourceManager.GetObject("ipad2_black_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap iphone_home_black_down {
                get {
                    object obj = ResourceManager.GetObject("iphone_home_black_down", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap iphone_home_black_down_2x {
                get {
                    object obj = ResourceManager.GetObject("iphone_home_black_down_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap iphone_home_black_hover {
                get {
                    object obj = ResourceManager.GetObject("iphone_home_black_hover", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap iphone_home_black_hover_2x {
                get {
                    object obj = ResourceManager.GetObject("iphone_home_black_hover_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap iphone_home_black_normal {
                get {
                    object obj = ResourceManager.GetObject("iphone_home_black_normal", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap iphone_home_black_normal_2x {
                get {
                    object obj = ResourceManager.GetObject("iphone_home_black_normal_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap iphone_micphone_black {
                get {
                    object obj = ResourceManager.GetObject("iphone_micphone_black", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }

            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap iphone_micphone_black_2x {
                get {
                    object obj = ResourceManager.GetObject("iphone_micphone_black_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }

            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap iphoneMobile1_2x {
                get {
                    object obj = ResourceManager.GetObject("iphoneMobile1_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }

            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap iphoneMobile1black_2x {
                get {
                    object obj = ResourceManager.GetObject("iphoneMobile1black_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap iphoneMobile2_2x {
                get {
                    object obj = ResourceManager.GetObject("iphoneMobile2_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap iphoneMobile2black_2x {
                get {
                    object obj = ResourceManager.GetObject("iphoneMobile2black_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap min_black_mobile {
                get {
                    object obj = ResourceManager.GetObject("min_black_mobile", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap min_black_mobile2x {
                get {
                    object obj = ResourceManager.GetObject("min_black_mobile2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap mobileUIRotate90White {
                get {
                    object obj = ResourceManager.GetObject("mobileUIRotate90White", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap mobileUIRotate90White_2x {
                get {
                    object obj = ResourceManager.GetObject("mobileUIRotate90White_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap openMenu_black_mobile {
                get {
                    object obj = ResourceManager.GetObject("openMenu_black_mobile", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
            
            /// <summary>
            ///   查找类似 (Bitmap) 的 System.Drawing.Bitmap 类型的本地化资源。
            /// </summary>
            internal static System.Drawing.Bitmap openMenu_black_mobile_2x {
                get {
                    object obj = ResourceManager.GetObject("openMenu_black_mobile_2x", resourceCulture);
                    return ((System.Drawing.Bitmap)(obj));
                }
            }
        }
}
