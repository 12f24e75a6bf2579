namespace FenraTo.KeystoneOptions
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// DigitalContractView
    /// </summary>
    public partial class DigitalContractView : AppControls.BaseControl, AppControls.IBaseControl, System.Windows.Markup.IComponentConnector
    {
        
        #line 316 "..\..\..\..\mainreport\DigitalContractView.xaml"
        internal DevExpress.Xpf.LayoutControl.LayoutControl LayoutRoot1;
        
        #line default
        #line hidden
        
        #line 318 "..\..\..\..\mainreport\DigitalContractView.xaml"
        internal DevExpress.Xpf.LayoutControl.LayoutGroup LayoutRoot;
        
        #line default
        #line hidden
        
        #line 320 "..\..\..\..\mainreport\DigitalContractView.xaml"
        internal DevExpress.Xpf.NavBar.NavigationPaneView NavView;
        
        #line default
        #line hidden
        
        #line 324 "..\..\..\..\mainreport\DigitalContractView.xaml"
        internal DevExpress.Xpf.LayoutControl.LayoutGroup GrBox;
        
        #line default
        #line hidden
        
        #line 329 "..\..\..\..\mainreport\DigitalContractView.xaml"
        internal DevExpress.Xpf.Editors.DateEdit dtpStart;
        
        #line default
        #line hidden
        
        #line 332 "..\..\..\..\mainreport\DigitalContractView.xaml"
        internal DevExpress.Xpf.Editors.DateEdit dtpEnd;
        
        #line default
        #line hidden
        
        #line 342 "..\..\..\..\mainreport\DigitalContractView.xaml"
        internal DevExpress.Xpf.Editors.TextEdit txtClientCode;
        
        #line default
        #line hidden
        
        #line 345 "..\..\..\..\mainreport\DigitalContractView.xaml"
        internal AppControls.MyButtonEdit myBtn;
        
        #line default
        #line hidden
        
        #line 349 "..\..\..\..\mainreport\DigitalContractView.xaml"
        internal DevExpress.Xpf.LayoutControl.LayoutItem lcAcccode;
        
        #line default
        #line hidden
        
        #line 353 "..\..\..\..\mainreport\DigitalContractView.xaml"
        internal DevExpress.Xpf.Grid.LookUp.LookUpEdit leAccCode;
        
        #line default
        #line hidden
        
        #line 361 "..\..\..\..\mainreport\DigitalContractView.xaml"
        internal DevExpress.Xpf.Editors.TextEdit txtAccName;
        
        #line default
        #line hidden
        
        #line 369 "..\..\..\..\mainreport\DigitalContractView.xaml"
        internal DevExpress.Xpf.Grid.LookUp.LookUpEdit leContract;
        
        #line default
        #line hidden
        
        #line 381 "..\..\..\..\mainreport\DigitalContractView.xaml"
        internal AppControls.ActionControl navCrud;
        
        #line default
        #line hidden
        
        #line 389 "..\..\..\..\mainreport\DigitalContractView.xaml"
        internal DevExpress.Xpf.LayoutControl.LayoutGroup lyoutGrid;
        
        #line default
        #line hidden
        
        #line 391 "..\..\..\..\mainreport\DigitalContractView.xaml"
        internal DevExpress.Xpf.RichEdit.RichEditControl ContractBox;
        
        #line default
        #line hidden
        
        #line 417 "..\..\..\..\mainreport\DigitalContractView.xaml"
        internal DevExpress.Xpf.PdfViewer.PdfViewerControl pdfViewer;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/BriroRex;component/mainreport/digitalcontractview.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\mainreport\DigitalContractView.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            
            #line 310 "..\..\..\..\mainreport\DigitalContractView.xaml"
            ((FenraTo.KeystoneOptions.DigitalContractView)(target)).KeyUp += new System.Windows.Input.KeyEventHandler(this.Form_Keydown);
            
            #line default
            #line hidden
            return;
            case 2:
            this.LayoutRoot1 = ((DevExpress.Xpf.LayoutControl.LayoutControl)(target));
            return;
            case 3:
            
            #line 319 "..\..\..\..\mainreport\DigitalContractView.xaml"
            this.LayoutRoot = ((DevExpress.Xpf.LayoutControl.LayoutGroup)(target));
            
            #line default
            #line hidden
            return;
            case 4:
            this.NavView = ((DevExpress.Xpf.NavBar.NavigationPaneView)(target));
            return;
            case 5:
            this.GrBox = ((DevExpress.Xpf.LayoutControl.LayoutGroup)(target));
            return;
            case 6:
            this.dtpStart = ((DevExpress.Xpf.Editors.DateEdit)(target));
            return;
            case 7:
            this.dtpEnd = ((DevExpress.Xpf.Editors.DateEdit)(target));
            return;
            case 8:
            this.txtClientCode = ((DevExpress.Xpf.Editors.TextEdit)(target));
            return;
            case 9:
            this.myBtn = ((AppControls.MyButtonEdit)(target));
            
            #line 343 "..\..\..\..\mainreport\DigitalContractView.xaml"
            this.myBtn.Click += new System.Windows.Input.MouseButtonEventHandler(this.MyButtonEdit_Click);
            
            #line default
            #line hidden
            return;
            case 10:
            this.lcAcccode = ((DevExpress.Xpf.LayoutControl.LayoutItem)(target));
            return;
            case 11:
            
            #line 351 "..\..\..\..\mainreport\DigitalContractView.xaml"
            this.leAccCode = ((DevExpress.Xpf.Grid.LookUp.LookUpEdit)(target));
            
            #line default
            #line hidden
            
            #line 351 "..\..\..\..\mainreport\DigitalContractView.xaml"
            this.leAccCode.SelectedIndexChanged += new System.Windows.RoutedEventHandler(this.leAccCode_SelectedIndexChanged);
            
            #line default
            #line hidden
            return;
            case 12:
            this.txtAccName = ((DevExpress.Xpf.Editors.TextEdit)(target));
            return;
            case 13:
            this.leContract = ((DevExpress.Xpf.Grid.LookUp.LookUpEdit)(target));
            return;
            case 14:
            this.navCrud = ((AppControls.ActionControl)(target));
            
            #line 382 "..\..\..\..\mainreport\DigitalContractView.xaml"
            this.navCrud.PagerIndexChanged += new AppControls.ActionControl.PageIndexhandler(this.navCrud_PagerIndexChanged);
            
            #line default
            #line hidden
            return;
            case 15:
            this.lyoutGrid = ((DevExpress.Xpf.LayoutControl.LayoutGroup)(target));
            return;
            case 16:
            this.ContractBox = ((DevExpress.Xpf.RichEdit.RichEditControl)(target));
            return;
            case 17:
            this.pdfViewer = ((DevExpress.Xpf.PdfViewer.PdfViewerControl)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
