using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Dynamic;
using winreg.Helper;
using winreg.Models;
using winreg.Services;
using winreg.T;
using winreg.T.CloneHelper;
using winreg.Views;
using winreg.Windows;

using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Data;
using Microsoft.UI.Xaml.Media;

using Windows.Foundation;
using Windows.Foundation.Collections;

using MySql.Data.MySqlClient;
using Microsoft.UI.Xaml.Controls.Primitives;

namespace winreg.Pages
{
    public sealed partial class CreateKyCRHZReport : Page, global::Microsoft.UI.Xaml.Markup.IComponentConnector
    {
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.UI.Xaml.Markup.Compiler", " 3.0.0.2503")]
        [System.Diagnostics.DebuggerNonUserCode]
        private partial class CreateKyCRHZReport_obj1_Bindings : global::Microsoft.UI.Xaml.Markup.IComponentConnector, ICreateKyCRHZReport_Bindings
        {
            /// 
            /// Connect()
            /// 
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.UI.Xaml.Markup.Compiler"," 3.0.0.2503")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Connect(int connectionId, object target)
            {
                switch(connectionId)
                {
                    case 7:
                        this.obj7 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Border>(target);
                        break;
                    case 8:
                        this.obj8 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.ContentControl>(target);
                        break;
                    case 10:
                        this.obj10 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                        break;
                    case 11:
                        this.obj11 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                        break;
                    case 12:
                        this.obj12 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                        break;
                    case 13:
                        this.obj13 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                        break;
                    case 14:
                        this.obj14 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                        break;
                    case 15:
                        this.obj15 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                        break;
                    case 16:
                        this.obj16 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                        break;
                    case 17:
                        this.obj17 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                        break;
                    case 18:
                        this.obj18 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                        break;
                    case 19:
                        this.obj19 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                        break;
                    case 20:
                        this.obj20 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                        break;
                    case 21:
                        this.obj21 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                        break;
                    case 23:
                        this.obj23 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Grid>(target);
                        break;
                    case 26:
                        this.obj26 = global::WinRT.CastExtensions.As<global::CommunityToolkit.WinUI.UI.Controls.DataGrid>(target);
                        this.obj26DoubleTapped = (global::Microsoft.UI.Xaml.Input.DoubleTappedEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.Input.DoubleTappedRoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.GridDoubleTappedHandler(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::CommunityToolkit.WinUI.UI.Controls.DataGrid>(target).DoubleTapped += this.obj26DoubleTapped;
                        break;
                    case 30:
                        this.obj30 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target);
                        break;
                    case 31:
                        this.obj31 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target);
                        break;
                    case 32:
                        this.obj32 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target);
                        break;
                    case 33:
                        this.obj33 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target);
                        break;
                    case 34:
                        this.obj34 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.ComboBox>(target);
                        this.bindingsTracking.RegisterTwoWayListener_34(this.obj34);
                        break;
                    case 35:
                        this.obj35 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target);
                        break;
                    case 36:
                        this.obj36 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target);
                        break;
                    case 39:
                        this.obj39 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 40:
                        this.obj40 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target);
                        this.bindingsTracking.RegisterTwoWayListener_40(this.obj40);
                        break;
                    case 42:
                        this.obj42 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 43:
                        this.obj43 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target);
                        this.bindingsTracking.RegisterTwoWayListener_43(this.obj43);
                        break;
                    case 45:
                        this.obj45 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 46:
                        this.obj46 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target);
                        this.obj46TextChanged = (global::Windows.Foundation.TypedEventHandler<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox, global::Microsoft.UI.Xaml.Controls.AutoSuggestBoxTextChangedEventArgs>)((global::Microsoft.UI.Xaml.Controls.AutoSuggestBox p0, global::Microsoft.UI.Xaml.Controls.AutoSuggestBoxTextChangedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.AutoSuggestBoxChanged(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).TextChanged += this.obj46TextChanged;
                        this.bindingsTracking.RegisterTwoWayListener_46(this.obj46);
                        break;
                    case 47:
                        this.obj47 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 48:
                        this.obj48 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.CalendarDatePicker>(target);
                        this.bindingsTracking.RegisterTwoWayListener_48(this.obj48);
                        break;
                    case 49:
                        this.obj49 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 50:
                        this.obj50 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.CalendarDatePicker>(target);
                        this.bindingsTracking.RegisterTwoWayListener_50(this.obj50);
                        break;
                    case 51:
                        this.obj51 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 52:
                        this.obj52 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 53:
                        this.obj53 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target);
                        this.obj53TextChanged = (global::Windows.Foundation.TypedEventHandler<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox, global::Microsoft.UI.Xaml.Controls.AutoSuggestBoxTextChangedEventArgs>)((global::Microsoft.UI.Xaml.Controls.AutoSuggestBox p0, global::Microsoft.UI.Xaml.Controls.AutoSuggestBoxTextChangedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.AutoSuggestBoxChanged(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).TextChanged += this.obj53TextChanged;
                        this.obj53LostFocus = (global::Microsoft.UI.Xaml.RoutedEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.RoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.LostFocus(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).LostFocus += this.obj53LostFocus;
                        this.bindingsTracking.RegisterTwoWayListener_53(this.obj53);
                        break;
                    case 54:
                        this.obj54 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target);
                        break;
                    case 55:
                        this.obj55 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 56:
                        this.obj56 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.ComboBox>(target);
                        this.obj56PreviewKeyDown = (global::Microsoft.UI.Xaml.Input.KeyEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.Input.KeyRoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.KeyHandler(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.ComboBox>(target).PreviewKeyDown += this.obj56PreviewKeyDown;
                        this.bindingsTracking.RegisterTwoWayListener_56(this.obj56);
                        break;
                    case 63:
                        this.obj63 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 71:
                        this.obj71 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 72:
                        this.obj72 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.ComboBox>(target);
                        this.obj72PreviewKeyDown = (global::Microsoft.UI.Xaml.Input.KeyEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.Input.KeyRoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.KeyHandler(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.ComboBox>(target).PreviewKeyDown += this.obj72PreviewKeyDown;
                        this.bindingsTracking.RegisterTwoWayListener_72(this.obj72);
                        break;
                    case 75:
                        this.obj75 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.CheckBox>(target);
                        this.bindingsTracking.RegisterTwoWayListener_75(this.obj75);
                        break;
                    case 76:
                        this.obj76 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target);
                        this.obj76TextChanged = (global::Windows.Foundation.TypedEventHandler<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox, global::Microsoft.UI.Xaml.Controls.AutoSuggestBoxTextChangedEventArgs>)((global::Microsoft.UI.Xaml.Controls.AutoSuggestBox p0, global::Microsoft.UI.Xaml.Controls.AutoSuggestBoxTextChangedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.RaceChanged(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).TextChanged += this.obj76TextChanged;
                        this.obj76KeyDown = (global::Microsoft.UI.Xaml.Input.KeyEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.Input.KeyRoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.RaceKeyDown(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).KeyDown += this.obj76KeyDown;
                        this.obj76GotFocus = (global::Microsoft.UI.Xaml.RoutedEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.RoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.GotFocus(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).GotFocus += this.obj76GotFocus;
                        this.bindingsTracking.RegisterTwoWayListener_76(this.obj76);
                        break;
                    case 78:
                        this.obj78 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target);
                        this.obj78TextChanged = (global::Windows.Foundation.TypedEventHandler<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox, global::Microsoft.UI.Xaml.Controls.AutoSuggestBoxTextChangedEventArgs>)((global::Microsoft.UI.Xaml.Controls.AutoSuggestBox p0, global::Microsoft.UI.Xaml.Controls.AutoSuggestBoxTextChangedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.RaceChanged(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).TextChanged += this.obj78TextChanged;
                        this.obj78KeyDown = (global::Microsoft.UI.Xaml.Input.KeyEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.Input.KeyRoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.RaceKeyDown(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).KeyDown += this.obj78KeyDown;
                        this.obj78GotFocus = (global::Microsoft.UI.Xaml.RoutedEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.RoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.GotFocus(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).GotFocus += this.obj78GotFocus;
                        this.bindingsTracking.RegisterTwoWayListener_78(this.obj78);
                        break;
                    case 80:
                        this.obj80 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target);
                        this.obj80TextChanged = (global::Windows.Foundation.TypedEventHandler<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox, global::Microsoft.UI.Xaml.Controls.AutoSuggestBoxTextChangedEventArgs>)((global::Microsoft.UI.Xaml.Controls.AutoSuggestBox p0, global::Microsoft.UI.Xaml.Controls.AutoSuggestBoxTextChangedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.RaceChanged(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).TextChanged += this.obj80TextChanged;
                        this.obj80KeyDown = (global::Microsoft.UI.Xaml.Input.KeyEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.Input.KeyRoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.RaceKeyDown(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).KeyDown += this.obj80KeyDown;
                        this.obj80GotFocus = (global::Microsoft.UI.Xaml.RoutedEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.RoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.GotFocus(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).GotFocus += this.obj80GotFocus;
                        this.bindingsTracking.RegisterTwoWayListener_80(this.obj80);
                        break;
                    case 82:
                        this.obj82 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target);
                        this.obj82TextChanged = (global::Windows.Foundation.TypedEventHandler<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox, global::Microsoft.UI.Xaml.Controls.AutoSuggestBoxTextChangedEventArgs>)((global::Microsoft.UI.Xaml.Controls.AutoSuggestBox p0, global::Microsoft.UI.Xaml.Controls.AutoSuggestBoxTextChangedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.RaceChanged(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).TextChanged += this.obj82TextChanged;
                        this.obj82KeyDown = (global::Microsoft.UI.Xaml.Input.KeyEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.Input.KeyRoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.RaceKeyDown(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).KeyDown += this.obj82KeyDown;
                        this.obj82GotFocus = (global::Microsoft.UI.Xaml.RoutedEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.RoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.GotFocus(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).GotFocus += this.obj82GotFocus;
                        this.bindingsTracking.RegisterTwoWayListener_82(this.obj82);
                        break;
                    case 86:
                        this.obj86 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target);
                        this.obj86TextChanged = (global::Windows.Foundation.TypedEventHandler<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox, global::Microsoft.UI.Xaml.Controls.AutoSuggestBoxTextChangedEventArgs>)((global::Microsoft.UI.Xaml.Controls.AutoSuggestBox p0, global::Microsoft.UI.Xaml.Controls.AutoSuggestBoxTextChangedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.AutoSuggestBoxChanged(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).TextChanged += this.obj86TextChanged;
                        this.obj86LostFocus = (global::Microsoft.UI.Xaml.RoutedEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.RoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.LostFocus(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).LostFocus += this.obj86LostFocus;
                        this.bindingsTracking.RegisterTwoWayListener_86(this.obj86);
                        break;
                    case 88:
                        this.obj88 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target);
                        this.obj88TextChanged = (global::Windows.Foundation.TypedEventHandler<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox, global::Microsoft.UI.Xaml.Controls.AutoSuggestBoxTextChangedEventArgs>)((global::Microsoft.UI.Xaml.Controls.AutoSuggestBox p0, global::Microsoft.UI.Xaml.Controls.AutoSuggestBoxTextChangedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.AutoSuggestBoxChanged(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).TextChanged += this.obj88TextChanged;
                        this.obj88LostFocus = (global::Microsoft.UI.Xaml.RoutedEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.RoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.LostFocus(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.AutoSuggestBox>(target).LostFocus += this.obj88LostFocus;
                        this.bindingsTracking.RegisterTwoWayListener_88(this.obj88);
                        break;
                    case 89:
                        this.obj89 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 90:
                        this.obj90 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBox>(target);
                        this.obj90LostFocus = (global::Microsoft.UI.Xaml.RoutedEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.RoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.LostFocus(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBox>(target).LostFocus += this.obj90LostFocus;
                        this.bindingsTracking.RegisterTwoWayListener_90(this.obj90);
                        break;
                    case 91:
                        this.obj91 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 92:
                        this.obj92 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBox>(target);
                        this.obj92LostFocus = (global::Microsoft.UI.Xaml.RoutedEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.RoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.LostFocus(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBox>(target).LostFocus += this.obj92LostFocus;
                        this.bindingsTracking.RegisterTwoWayListener_92(this.obj92);
                        break;
                    case 93:
                        this.obj93 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 94:
                        this.obj94 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBox>(target);
                        this.obj94LostFocus = (global::Microsoft.UI.Xaml.RoutedEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.RoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.LostFocus(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBox>(target).LostFocus += this.obj94LostFocus;
                        this.bindingsTracking.RegisterTwoWayListener_94(this.obj94);
                        break;
                    case 95:
                        this.obj95 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 96:
                        this.obj96 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.StackPanel>(target);
                        break;
                    case 97:
                        this.obj97 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBlock>(target);
                        break;
                    case 98:
                        this.obj98 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.ComboBox>(target);
                        this.obj98PreviewKeyDown = (global::Microsoft.UI.Xaml.Input.KeyEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.Input.KeyRoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.KeyHandler(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.ComboBox>(target).PreviewKeyDown += this.obj98PreviewKeyDown;
                        this.bindingsTracking.RegisterTwoWayListener_98(this.obj98);
                        break;
                    case 99:
                        this.obj99 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBox>(target);
                        this.obj99LostFocus = (global::Microsoft.UI.Xaml.RoutedEventHandler)((global::System.Object p0, global::Microsoft.UI.Xaml.RoutedEventArgs p1) => {
                            if (dataRoot != null && dataRoot.viewModel != null) dataRoot.viewModel.LostFocus(p0, p1);
                        }
                        );
                        global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.TextBox>(target).LostFocus += this.obj99LostFocus;
                        this.bindingsTracking.RegisterTwoWayListener_99(this.obj99);
                        break;
                    case 100:
                        this.obj100 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.CalendarDatePicker>(target);
                        this.bindingsTracking.RegisterTwoWayListener_100(this.obj100);
                        break;
                    case 101:
                        this.obj101 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target);
                        break;
                    case 102:
                        this.obj102 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Controls.Button>(target);
                        break;
                    case 104:
                        this.obj104 = global::WinRT.CastExtensions.As<global::Microsoft.UI.Xaml.Documents.Run>(target);
                        break;
                }
            }
        }
    }
}
