/*
 * Builds and refreshes two WPF DataGrids of coordinate offsets, one for work coordinates and one
 * for a shared public list, taken from a WorkCoorDataContext. The view's DataContext is bound
 * one-way to the DataContext property of a WorkCoorViewModel. Each time that binding transfers a
 * value, DoBinding rebuilds the columns from the dictionary keys of the first entity in each list.
 * It creates each cell template at runtime as a LINQ to XML tree loaded through XamlReader. On
 * each idle tick of the application's major timer, the refresh handlers raise a DisplayValue
 * change for every offset. Grid editing detaches the matching handler and reattaches it once the
 * row leaves edit mode, and CurrentWorkCoor re-raises IsCurrentCoor so the active coordinate row
 * is highlighted.
 */
using ICSharpCode.Core;
using ICSharpCode.SharpDevelop;
using Bravevia.Phoenix.Framework;
using Runtime = Bravevia.Phoenix.Framework.Runtime;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml.Linq;
using System.Windows.Markup;

namespace NcTune
{
    public partial class WorkCoorView 
    {
        /// <summary>
        /// View model that supplies the view's DataContext through the constructor binding and the
        /// WorkCoorType value that DoBinding binds to CurrentWorkCoor.
        /// </summary>
        private WorkCoorViewModel vm;
        /// <summary>
        /// Work-coordinate list that DoBinding bound most recently;
        /// OnCurrentWorkCoorPropertyValueChanged walks it. Only DoBinding assigns it.
        /// </summary>
        private ObservableCollection<OffsetEntity> wl;

        public WorkCoorView()
        {
            vm = new WorkCoorViewModel();
            // One-way binding from vm.DataContext to this view's DataContext.
            // NotifyOnTargetUpdated makes each transfer raise TargetUpdated, and that event
            // rebuilds the grids through WorkCoorView_TargetUpdated.
            Binding b = new Binding();
            b.Source = vm;
            b.Path = new PropertyPath("DataContext");
            b.Mode = BindingMode.OneWay;
            b.NotifyOnTargetUpdated = true;
            this.TargetUpdated += WorkCoorView_TargetUpdated;
            this.SetBinding(FrameworkElement.DataContextProperty, b);
            // InitializeComponent creates workCoorGrid and publicGrid, so the grid event
            // subscriptions below must come after it.
            InitializeComponent();
            this.Loaded += WorkCoorView_Loaded;
            this.Unloaded += WorkCoorView_Unloaded;
            // Idle ticks drive the periodic redisplay of both lists. The edit handlers below
            // detach and reattach these two handlers independently, so one grid can be paused
            // while the other keeps refreshing.
            Runtime.Instance.Application.MajorTimer.IdleTick += UpdateWorkCoorOffSet;
            Runtime.Instance.Application.MajorTimer.IdleTick += UpdatePublicOffSet;
            this.workCoorGrid.BeginningEdit += WorkCoorGrid_BeginningEdit;
            this.workCoorGrid.CellEditEnding += WorkCoorGrid_CellEditEnding;
            this.publicGrid.BeginningEdit += PublicGrid_BeginningEdit;
            this.publicGrid.CellEditEnding += PublicGrid_CellEditEnding;
        }
        
        /// <summary>
        /// CellEditEnding fires while the row is still in edit mode. The check is deferred to
        /// SystemIdle priority so it runs after the grid has finished committing or cancelling.
        /// Refresh resumes only once the selected row has left edit mode, so moving between cells
        /// of the same row keeps it paused.
        /// </summary>
        void PublicGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            publicGrid.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle,(Action) (()=>{
                                                                DataGrid dg = sender as DataGrid;
                                                                // This grid finds the row from SelectedItem; the
                                                                // work-coordinate grid uses CurrentItem.
                                                                var row = dg.ItemContainerGenerator.
                                                                          ContainerFromItem(dg.SelectedItem) as
                                                                          DataGridRow;
                                                                // Removing first and then adding leaves exactly one
                                                                // subscription. Removing a delegate that is not
                                                                // attached does nothing, so this holds whether or
                                                                // not BeginningEdit had detached it.
                                                                if (row!=null && !row.IsEditing)
                                                                {                                                                    Runtime.Instance.Application.MajorTimer.IdleTick -= UpdatePublicOffSet;                                                                    Runtime.Instance.Application.MajorTimer.IdleTick += UpdatePublicOffSet;                                                                    };
                                                            }));
        }

        /// <summary>
        /// Stops the public-list refresh as soon as a cell edit starts, so no DisplayValue
        /// notifications are raised for that list while the user types.
        /// </summary>
        void PublicGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            Runtime.Instance.Application.MajorTimer.IdleTick -= UpdatePublicOffSet;
        }
        
        /// <summary>
        /// Runs on each DataContext transfer. Both refresh handlers are detached while DoBinding
        /// rebuilds the columns and reattached afterwards. Each is removed once and added once, so
        /// a handler that was attached stays attached once, and one paused by an edit is resumed.
        /// </summary>
        private void WorkCoorView_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            Runtime.Instance.Application.MajorTimer.IdleTick -= UpdateWorkCoorOffSet;
            Runtime.Instance.Application.MajorTimer.IdleTick -= UpdatePublicOffSet;
            DoBinding();
            Runtime.Instance.Application.MajorTimer.IdleTick += UpdateWorkCoorOffSet;
            Runtime.Instance.Application.MajorTimer.IdleTick += UpdatePublicOffSet;
        }
        

        /// <summary>
        /// Holds the current work-coordinate value. It defaults to null and is bound to
        /// vm.WorkCoorType in DoBinding; every change runs OnCurrentWorkCoorPropertyValueChanged.
        /// </summary>
        public static readonly DependencyProperty CurrentWorkCoorProperty = DependencyProperty.Register("CurrentWorkCoor", typeof(string), typeof(WorkCoorView), new PropertyMetadata(null, OnCurrentWorkCoorPropertyValueChanged));

        
        public string CurrentWorkCoor
        {
            get { return (string)GetValue(CurrentWorkCoorProperty); }
            set { SetValue(CurrentWorkCoorProperty, value); }
        }

        
        
        /// <summary>
        /// Attaches the Enter-key handlers each time the view loads; WorkCoorView_Unloaded removes
        /// them again. Also listens for language changes to relocalise the coordinate column
        /// header.
        /// </summary>
        void WorkCoorView_Loaded(object sender, RoutedEventArgs e)
        {
            
            this.workCoorGrid.PreviewKeyDown += WorkCoorGrid_PreviewKeyDown;
            this.publicGrid.PreviewKeyDown += publicGrid_PreviewKeyDown;
            SD.ResourceService.LanguageChanged += ResourceService_LanguageChanged;
        }
        /// <summary>
        /// Same deferred check as PublicGrid_CellEditEnding, but for the work-coordinate grid. The
        /// row is found from CurrentItem, and the refresh resumes only when that row is no longer
        /// editing.
        /// </summary>
        void WorkCoorGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            workCoorGrid.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle,
                                                     (Action) (() =>
                                                     {
                                                         DataGrid dg = sender as DataGrid;
                                                         var row = dg.ItemContainerGenerator.
                                                                   ContainerFromItem(dg.CurrentItem) as
                                                                   DataGridRow;
                                                         if (row != null && !row.IsEditing)
                                                         {
                                                             Runtime.Instance.Application.MajorTimer.IdleTick -=
                                                                 UpdateWorkCoorOffSet;
                                                             Runtime.Instance.Application.MajorTimer.IdleTick +=
                                                                 UpdateWorkCoorOffSet;
                                                         }
                                                     }));
        }

        /// <summary>
        /// Pauses the work-coordinate refresh for the duration of a cell edit;
        /// WorkCoorGrid_CellEditEnding resumes it.
        /// </summary>
        void WorkCoorGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            Runtime.Instance.Application.MajorTimer.IdleTick -= UpdateWorkCoorOffSet;
        }
        /// <summary>
        /// Raises PropertyChanged("DisplayValue") on every ParameterContext of every
        /// work-coordinate entity, so cells bound to OffsetDics[key].DisplayValue re-read their
        /// values. For example, 6 coordinates with 4 axes each give 24 notifications per tick.
        /// </summary>
        private void UpdateWorkCoorOffSet(object sender, EventArgs e)
        {
            // The list is read from the current DataContext on each tick rather than from wl, so
            // the refresh follows whatever WorkCoorDataContext is bound now.
            ObservableCollection<OffsetEntity> ol = (DataContext as WorkCoorDataContext).WorkCoorOffsetList;
            foreach (OffsetEntity item in ol)
            {
                foreach (var kv in item.OffsetDics)
                {
                    kv.Value.OnPropertyChanged("DisplayValue");
                }
            }
        }
        /// <summary>
        /// Same per-tick notification as UpdateWorkCoorOffSet, applied to PublicOffsetList.
        /// </summary>
        private void UpdatePublicOffSet(object sender, EventArgs e)
        {
            ObservableCollection<OffsetEntity> ol = (DataContext as WorkCoorDataContext).PublicOffsetList;
            foreach (OffsetEntity item in ol)
            {
                foreach (var kv in item.OffsetDics)
                {
                    kv.Value.OnPropertyChanged("DisplayValue");
                }
            }
        }

        /// <summary>
        /// Only column 0 is relocalised, the coordinate-name column that DoBinding adds first. Axis
        /// headers are dictionary keys from the data and stay as they are.
        /// </summary>
        void ResourceService_LanguageChanged(object sender, EventArgs e)
        {
            workCoorGrid.Columns[0].Header = ResourceService.GetString("NcTune.WorkCoor.Coor");
        }

        /// <summary>
        /// Enter on a cell whose row is not yet editing starts the edit. Marking the key handled
        /// keeps the DataGrid from applying its default Enter handling, which moves to the next
        /// row. If the row is already editing, the key passes through to the grid unchanged.
        /// </summary>
        void publicGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
             {
                if (e.Key == Key.Return || e.Key == Key.Return)
                {
                    object selectedItem = publicGrid.CurrentCell.Item;
                    // No current cell means there is nothing to edit.
                    if (selectedItem == null) return;
                    //Get the selected row
                    DataGridRow row = publicGrid.ItemContainerGenerator.ContainerFromItem(selectedItem) as DataGridRow;
                    // The row container is null when its row has no generated container, for
                    // example when it is virtualized out of view.
                    if (row == null || row.IsEditing) return;
                    //Put the row in edit mode
                    this.publicGrid.BeginEdit();
                    e.Handled = true;
                }
             }
            catch(Exception ex)
            {
                // Failures in this handler are logged at error level; the work-coordinate handler
                // logs at warning level.
                Bravevia.Phoenix.LogService.Log.Error(ex.Message, null);
            }
        }
        /// <summary>
        /// Removes only the key handlers attached in WorkCoorView_Loaded; the timer subscriptions
        /// made in the constructor are left untouched.
        /// </summary>
        void WorkCoorView_Unloaded(object sender, RoutedEventArgs e)
        {
            workCoorGrid.PreviewKeyDown -= WorkCoorGrid_PreviewKeyDown;
            publicGrid.PreviewKeyDown -= publicGrid_PreviewKeyDown;
        }
        /// <summary>
        /// Work-coordinate counterpart of publicGrid_PreviewKeyDown: Enter begins editing when the
        /// current cell's row exists and is not yet in edit mode.
        /// </summary>
        void WorkCoorGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try 
            {
                if (e.Key == Key.Return || e.Key == Key.Return)
                {
                    object selectedItem = workCoorGrid.CurrentCell.Item;
                    if (selectedItem == null) return;
                    //Get the selected row
                    DataGridRow row = workCoorGrid.ItemContainerGenerator.ContainerFromItem(selectedItem) as DataGridRow;
                    if (row == null || row.IsEditing) return;
                    //Put the row in edit mode
                    this.workCoorGrid.BeginEdit();
                    e.Handled = true;
                }
            }
            catch(Exception ex)
            {
                Bravevia.Phoenix.LogService.Log.Warning(ex.Message, null);
            }
        }

        /// <summary>
        /// On each new non-null value, every entity in wl re-raises IsCurrentCoor, and the
        /// coordinate-name cells re-evaluate their highlight trigger. DoBinding assigns wl before
        /// it creates the binding to this property, so the first callback finds the list filled.
        /// </summary>
        private static void OnCurrentWorkCoorPropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null) return;
            if (e.NewValue.ToString() == null) return;
            WorkCoorView wc = d as WorkCoorView;
            foreach (OffsetEntity item in wc.wl)
            {
                item.OnPropertyChanged("IsCurrentCoor");
            }
        }

        /// <summary>
        /// Rebuilds both grids' columns from the keys of the first entity in each list. All
        /// entities are assumed to share the same axis keys and rotate-axis list. An empty shared
        /// list leaves the shared grid without columns; the work-coordinate grid is still built.
        /// </summary>
        private void DoBinding()
        {
            try
            {
                // Columns are cleared first because DoBinding runs on every DataContext transfer
                // and would otherwise add a second set of columns.
                publicGrid.Columns.Clear();
                ObservableCollection<OffsetEntity> ol = (DataContext as WorkCoorDataContext).
                                                        PublicOffsetList;
                if (ol.Count > 0)
                {
                // One column per key, in the dictionary's enumeration order, taken from the first
                // entity only.
                Dictionary<string, ParameterContext>.KeyCollection str_ = ol[0].OffsetDics.Keys;
                List<string> rotateList = ol[0].RotateAxisList;
                foreach (var item in str_)
                {
                    DataGridTemplateColumn dg = new DataGridTemplateColumn();
                    dg.Header = item;
                    // Rotary axes are read-only in the public grid. Public cells are never given
                    // the clear menu, since isCanClear is passed as false for every column.
                    if (rotateList.Contains(item))
                        dg.IsReadOnly = true;
                    dg.MinWidth = 70;
                    // The path indexes the dictionary by key. For key X the display cell binds
                    // OffsetDics[X].DisplayValue and the edit cell binds
                    // OffsetDics[X].InputDisplayValue.
                    dg.CellTemplate = CreateDataTemplate(string.Format("OffsetDics[{0}]", item), item, false);
                    dg.CellEditingTemplate = CreateEditDataTemplate(string.Format("OffsetDics[{0}]", item));
                    publicGrid.Columns.Add(dg);
                }
                }
                // ItemsSource is set even when the list is empty, so the public grid still shows
                // the current list.
                publicGrid.ItemsSource = ol;
                workCoorGrid.Columns.Clear();
                wl = (DataContext as WorkCoorDataContext).WorkCoorOffsetList;
                // With no work coordinates the method returns before binding CurrentWorkCoor, so
                // the highlight binding is not created for an empty list.
                if (wl.Count <= 0)
                    return;
                // dynamically add 
                DataGridTemplateColumn dgf = new DataGridTemplateColumn();
                dgf.Header = ResourceService.GetString("NcTune.WorkCoor.Coor");
                dgf.IsReadOnly = true;
                dgf.Width = 70;
                dgf.MinWidth = 50;
                // First column: the coordinate name, with a background highlight while
                // IsCurrentCoor is true and a context menu that sets this coordinate as current.
                dgf.CellTemplate = CreateWorkCoorTemplate("CoorName", "IsCurrentCoor");
                workCoorGrid.Columns.Add(dgf);
                Dictionary<string, ParameterContext>.KeyCollection str = wl[0].OffsetDics.Keys;
                List<string> workCoorRotateList = wl[0].RotateAxisList;
                foreach (var item in str)
                {
                    DataGridTemplateColumn dg = new DataGridTemplateColumn();
                    dg.Header = item;
                    dg.MinWidth = 70;
                    // Rotary axes are read-only and get no clear menu. Every other axis gets a
                    // context menu that passes its axis name to WorkCoorClearCommand.
                    if (workCoorRotateList.Contains(item))
                    {
                        dg.IsReadOnly = true;
                        dg.CellTemplate = CreateDataTemplate(string.Format("OffsetDics[{0}]", item), item, false);
                    }
                    else
                        dg.CellTemplate = CreateDataTemplate(string.Format("OffsetDics[{0}]", item), item, true);
                    dg.CellEditingTemplate = CreateEditDataTemplate(string.Format("OffsetDics[{0}]", item));
                    workCoorGrid.Columns.Add(dg);
                }
                
                workCoorGrid.ItemsSource = wl;

                // Created after wl is assigned so the change callback always finds the list.
                // SetBinding on each rebuild replaces the previous binding on
                // CurrentWorkCoorProperty.
                Binding b = new Binding("WorkCoorType");
                b.Source = vm;
                this.SetBinding(CurrentWorkCoorProperty, b);
                
            }
            catch(Exception ex)
            {
                // Any failure during the rebuild is logged, and the columns added up to that point
                // remain in the grids.
                Bravevia.Phoenix.LogService.Log.Warning(ex.Message, null); 
            }
        }

        /// <summary>
        /// Builds the display template for one axis cell and returns it, or returns null after
        /// logging if building or parsing fails. A hidden TextBlock named modify carries IsModify
        /// as text, and the trigger makes the value text bold when that text equals "True". When
        /// isCanClear is true, the text also gets a context menu whose item invokes
        /// WorkCoorClearCommand with axesName.
        /// </summary>
        public DataTemplate CreateDataTemplate(string bindingstr, string axesName, bool isCanClear)
        {
            DataTemplate datatemplate = null;
            try
            {
                XNamespace nxmlns = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
                XNamespace nia = "http://schemas.microsoft.com/expression/2010/interactivity";
                XElement grid = new XElement(nxmlns + "Grid");
                // A collapsed TextBlock is used only as a trigger source: a Trigger with
                // SourceName compares its Text string against "True".
                grid.Add(new XElement(nxmlns + "TextBlock", new XAttribute("Name", "modify"), new XAttribute("Text", "{Binding " + bindingstr + ".IsModify}")
                                      , new XAttribute("Visibility", "Collapsed"))
                    );
                // ValidatesOnExceptions turns exceptions thrown while the binding transfers a
                // value into validation errors instead of letting them propagate.
                XElement textb =
                    new XElement(nxmlns + "TextBlock", new XAttribute("Name", "value"), new XAttribute("Style", "{x:Null}"), new XAttribute("Width", "Auto")
                                             , new XAttribute("Text", "{Binding " + bindingstr + ".DisplayValue,ValidatesOnExceptions = true}")
                                             , new XAttribute("HorizontalAlignment", "Stretch")
                                             , new XAttribute("VerticalAlignment", "Center")
                                 );
                
                if (isCanClear)
                {
                    XElement cm = new XElement(nxmlns + "TextBlock.ContextMenu");
                    XElement ccm = new XElement(nxmlns + "ContextMenu");
                    XElement cMenu = new XElement(nxmlns + "MenuItem", new XAttribute("Header", "{loc:Localize NcTune.WorkCoor.CoorClear}"));
                    XElement tg = new XElement(nia + "Interaction.Triggers");
                    // The Click trigger invokes the command. The command is bound by path against
                    // the context menu's data context, which WPF takes from the TextBlock it is
                    // attached to, so it resolves against the row item.
                    XElement evTg = new XElement(nia + "EventTrigger", new XAttribute("EventName", "Click"));
                    XElement invo = new XElement(nia + "InvokeCommandAction"
                                                 ,new XAttribute("Command", "{Binding WorkCoorClearCommand}")
                                                 ,new XAttribute("CommandParameter", axesName));
                    evTg.Add(invo);
                    tg.Add(evTg);
                    cMenu.Add(tg);
                    ccm.Add(cMenu);
                    cm.Add(ccm);
                    textb.Add(cm);
                }
                    

                grid.Add(textb);
                

                XElement trigs = new XElement(nxmlns + "DataTemplate.Triggers");
                XElement trig = new XElement(nxmlns + "Trigger", new XAttribute("Property", "Text"), new XAttribute("Value", "True"), new XAttribute("SourceName", "modify"));
                XElement setter = new XElement(nxmlns + "Setter", new XAttribute("Property", "FontWeight"), new XAttribute("Value", "Bold"), new XAttribute("TargetName", "value"));
                trig.Add(setter);
                trigs.Add(trig);
                // XamlReader parses this tree on its own, so the root must declare every prefix
                // used. The x prefix serves {x:Null}, loc serves the Localize markup extension,
                // and local maps the NcTune namespace.
                XElement dataTemp = new XElement(nxmlns + "DataTemplate"
                                                 , new XAttribute("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")
                                                 , new XAttribute(System.Xml.Linq.XNamespace.Xmlns + "local", "clr-namespace:NcTune;assembly=NcTune.WorkCoor")
                                                 , new XAttribute(System.Xml.Linq.XNamespace.Xmlns + "x", "http://schemas.microsoft.com/winfx/2006/xaml")
                                                 , new XAttribute(System.Xml.Linq.XNamespace.Xmlns + "loc", "clr-namespace:ICSharpCode.Core.Presentation;assembly=ICSharpCode.Core.Presentation")
                    );
                dataTemp.Add(grid);
                dataTemp.Add(trigs);
                // The result is cast with as, so markup that parses to something other than a
                // DataTemplate returns null.
                datatemplate = XamlReader.Load(dataTemp.CreateReader()) as DataTemplate;
            }
            catch(Exception ex)
            {
                Bravevia.Phoenix.LogService.Log.Warning(ex.Message, null);
            }

            return datatemplate;
        }
        /// <summary>
        /// Builds the edit template shared by all axis columns. A TextBox edits
        /// OffsetDics[key].InputDisplayValue through OffsetValidationRule, and a CommonPopup below
        /// it shows the first validation error in a red rounded label. The template returns null
        /// after logging if building or parsing fails.
        /// </summary>
        public DataTemplate CreateEditDataTemplate(string bindingstr)
        {
            DataTemplate datatemplate = null;
            try
            {
                XNamespace nxmlns = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
                XNamespace nlocal = "clr-namespace:NcTune;assembly=NcTune.WorkCoor";
                XNamespace nx = "http://schemas.microsoft.com/winfx/2006/xaml";
                XNamespace nfng = "clr-namespace:NcTune;assembly=NcTune.Base";
                XElement cellTempRes = new XElement(nxmlns + "DataTemplate.Resources");

                XElement resDic = new XElement(nxmlns + "ResourceDictionary", new XAttribute(System.Xml.Linq.XNamespace.Xmlns + "x", "http://schemas.microsoft.com/winfx/2006/xaml"));

                // The popup label uses this template through StaticResource PopUPControlTemplate.
                // A StaticResource lookup must find the resource already defined, so the Resources
                // element is added to the DataTemplate before the content.
                XElement ctr = new XElement(nxmlns + "ControlTemplate", new XAttribute(nx + "Key", "PopUPControlTemplate"), new XAttribute("TargetType", "{x:Type Label}"));
                XElement grid1 = new XElement(nxmlns + "Grid");
                XElement bdr = new XElement(nxmlns + "Border", new XAttribute("BorderBrush", "Red"), new XAttribute("BorderThickness", "0"), new XAttribute("CornerRadius", "4"), new XAttribute("Margin", "0,3,0,0"));
                XElement bk = new XElement(nxmlns + "Border.Background");
                XElement scb = new XElement(nxmlns + "SolidColorBrush", new XAttribute("Color", "Red"));
                XElement cp = new XElement(nxmlns + "ContentPresenter", new XAttribute("HorizontalAlignment", "Left"), new XAttribute("VerticalAlignment", "Center"), new XAttribute("Margin", "5,0"));
                bdr.Add(cp);
                bk.Add(scb);
                bdr.Add(bk);
                grid1.Add(bdr);
                // An empty grey canvas, rotated 90 degrees about its centre, placed at the top
                // left of the label with an 8-pixel left margin.
                XElement cav = new XElement(nxmlns + "Canvas", new XAttribute("HorizontalAlignment", "Left"), new XAttribute("VerticalAlignment", "Top"), new XAttribute("Margin", "8,0,0,0"), new XAttribute("RenderTransformOrigin", "0.5,0.5"), new XAttribute("Background", "#FF9F9C9C"));
                XElement cavr = new XElement(nxmlns + "Canvas.RenderTransform");
                XElement trg = new XElement(nxmlns + "TransformGroup");
                XElement sct = new XElement(nxmlns + "ScaleTransform");
                XElement skt = new XElement(nxmlns + "SkewTransform");
                XElement rtt = new XElement(nxmlns + "RotateTransform", new XAttribute("Angle", "90"));
                XElement trt = new XElement(nxmlns + "TranslateTransform");
                trg.Add(sct);
                trg.Add(skt);
                trg.Add(rtt);
                trg.Add(trt);
                cavr.Add(trg);
                cav.Add(cavr);
                grid1.Add(cav);
                
                ctr.Add(grid1);
                resDic.Add(ctr);
                cellTempRes.Add(resDic);

                XElement sp = new XElement(nxmlns + "StackPanel");
                // The name value is the anchor for the popup's PlacementTarget and the SourceName
                // of both trigger conditions. The ToolTip shows the TextBox's own first validation
                // error.
                XElement tb = new XElement(nxmlns + "TextBox", new XAttribute("VerticalContentAlignment", "Center")
                                           ,new XAttribute("Height", "21")
                                           ,new XAttribute("Padding", "0")
                                           , new XAttribute("Style", "{x:Null}")
                                           , new XAttribute("Name", "value")
                                           , new XAttribute("TextAlignment", "Left")
                                           , new XAttribute("ToolTip", "{Binding RelativeSource={RelativeSource Self},\r\n                                                        Path = (Validation.Errors)[0].ErrorContent}"));

                XElement tbt = new XElement(nxmlns + "TextBox.Text");
                // UpdateSourceTrigger LostFocus means the source is written and
                // OffsetValidationRule is run only when focus leaves the box.
                XElement binding = new XElement(nxmlns + "Binding", new XAttribute("Path", bindingstr + ".InputDisplayValue"), new XAttribute("UpdateSourceTrigger", "LostFocus"));
                XElement bvr =
                    new XElement(nxmlns + "Binding.ValidationRules");
                // OffsetValidationRule and CommonPopup are created in clr-namespace XML
                // namespaces, so the parser maps them to types in the NcTune.WorkCoor and
                // NcTune.Base assemblies.
                XElement ovr = new XElement(nlocal + "OffsetValidationRule");
                XElement pop =
                    new XElement(nfng + "CommonPopup"
                                 , new XAttribute("PlacementTarget", "{Binding ElementName=value}")
                                 , new XAttribute("Placement", "Bottom")
                                 , new XAttribute("Name", "tt")
                                 , new XAttribute("HorizontalOffset", "15")
                                 , new XAttribute("AllowsTransparency", "True"));
                // This label reads the validation errors of the enclosing DataGridRow, not of the
                // TextBox, so it shows row-level errors.
                XElement label = new XElement(nxmlns + "Label"
                                              , new XAttribute("Content", "{Binding  RelativeSource={RelativeSource AncestorType={x:Type DataGridRow}},\r\n                                                       Path = (Validation.Errors)[0].ErrorContent}")
                                              , new XAttribute("Foreground", "White")
                                              , new XAttribute("Template", "{StaticResource PopUPControlTemplate}"));
                pop.Add(label);
                bvr.Add(ovr);
                binding.Add(bvr);
                tbt.Add(binding);
                tb.Add(tbt);
                sp.Add(tb);
                sp.Add(pop);

                XElement trigs = new XElement(nxmlns + "DataTemplate.Triggers");
                // The popup opens only while both conditions hold: the TextBox named value is
                // visible and Validation.HasError is true on it.
                XElement multiTg = new XElement(nxmlns + "MultiTrigger");
                XElement mmTg = new XElement(nxmlns + "MultiTrigger.Conditions");

                multiTg.Add(mmTg);
                XElement condition1 = new XElement(nxmlns + "Condition", new XAttribute("Property", "IsVisible"), new XAttribute("Value", "True"), new XAttribute("SourceName", "value"));
                XElement condition2 = new XElement(nxmlns + "Condition", new XAttribute("Property", "Validation.HasError"), new XAttribute("Value", "True"), new XAttribute("SourceName", "value"));
                mmTg.Add(condition1);
                mmTg.Add(condition2);
                XElement setter = new XElement(nxmlns + "Setter", new XAttribute("Property", "IsOpen"), new XAttribute("Value", "True"), new XAttribute("TargetName", "tt"));
                multiTg.Add(setter);

                trigs.Add(multiTg);

                // This root declares only the default and x namespaces. The types in other
                // namespaces carry their namespace in the element name itself.
                XElement dataTemp = new XElement(nxmlns + "DataTemplate"
                                                 , new XAttribute("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")
                                                 , new XAttribute(System.Xml.Linq.XNamespace.Xmlns + "x", "http://schemas.microsoft.com/winfx/2006/xaml")
                    );
                dataTemp.Add(cellTempRes);
                dataTemp.Add(sp);
                dataTemp.Add(trigs);
                datatemplate = XamlReader.Load(dataTemp.CreateReader()) as DataTemplate;
            }
            catch(Exception ex)
            {
                Bravevia.Phoenix.LogService.Log.Warning(ex.Message, null);
            }
            return datatemplate;
        }

        /// <summary>
        /// Builds the coordinate-name cell template. bindingstr is the property path shown as text
        /// and passed to SetWorkCoorCommand, and IsCurrentCoor is the path of the flag that drives
        /// the highlight. The template returns null after logging if building or parsing fails.
        /// </summary>
        private DataTemplate CreateWorkCoorTemplate(string bindingstr, string IsCurrentCoor)
        {
            DataTemplate datatemplate = null;
            try
            {
                XNamespace nxmlns = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

                XNamespace nia = "http://schemas.microsoft.com/expression/2010/interactivity";
                XElement grid = new XElement(nxmlns + "Grid");
                // A hidden TextBlock exposes the IsCurrentCoor flag as text, so the trigger below
                // can match it against "True".
                grid.Add(new XElement(nxmlns + "TextBlock", new XAttribute("Name", "modify"), new XAttribute("Text", "{Binding " + IsCurrentCoor + "}")
                                      , new XAttribute("Visibility", "Collapsed"))
                    );
                XElement textb =
                    new XElement(nxmlns + "TextBlock", new XAttribute("Name", "value"), new XAttribute("Style", "{x:Null}"), new XAttribute("Width", "Auto")

                                             , new XAttribute("Text", "{Binding " + bindingstr + "}")
                                             , new XAttribute("HorizontalAlignment", "Stretch")
                                             , new XAttribute("VerticalAlignment", "Stretch")
                    );

                XElement cm = new XElement(nxmlns + "TextBlock.ContextMenu");
                XElement ccm = new XElement(nxmlns + "ContextMenu");
                XElement cMenu = new XElement(nxmlns + "MenuItem", new XAttribute("Header", "{loc:Localize NcTune.WorkCoor.SetCoor}"));
                XElement tg = new XElement(nia + "Interaction.Triggers");
                XElement evTg = new XElement(nia + "EventTrigger", new XAttribute("EventName", "Click"));
                XElement invo = new XElement(nia + "InvokeCommandAction"
                                             , new XAttribute("Command", "{Binding SetWorkCoorCommand}")
                                             , new XAttribute("CommandParameter", "{Binding " + bindingstr + "}"));
                evTg.Add(invo);
                tg.Add(evTg);
                cMenu.Add(tg);
                ccm.Add(cMenu);
                cm.Add(ccm);


                textb.Add(cm);
                grid.Add(textb);

                XElement trigs = new XElement(nxmlns + "DataTemplate.Triggers");
                XElement trig = new XElement(nxmlns + "Trigger", new XAttribute("Property", "Text"), new XAttribute("Value", "True"), new XAttribute("SourceName", "modify"));
                // While the flag reads "True", the name text gets a green background; this is the
                // highlight that OnCurrentWorkCoorPropertyValueChanged refreshes.
                XElement setter = new XElement(nxmlns + "Setter", new XAttribute("Property", "Background"), new XAttribute("Value", "#FF9AF587"), new XAttribute("TargetName", "value"));
                trig.Add(setter);

                trigs.Add(trig);

                XElement dataTemp = new XElement(nxmlns + "DataTemplate"
                                                 , new XAttribute("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")
                                                 , new XAttribute(System.Xml.Linq.XNamespace.Xmlns + "x", "http://schemas.microsoft.com/winfx/2006/xaml")
                                                 
                                                 , new XAttribute(System.Xml.Linq.XNamespace.Xmlns + "loc", "clr-namespace:ICSharpCode.Core.Presentation;assembly=ICSharpCode.Core.Presentation")
                    );
                dataTemp.Add(grid);
                dataTemp.Add(trigs);
                // Parsed the same way as the other templates: a failure is logged in the catch and
                // null is returned.
                datatemplate = XamlReader.Load(dataTemp.CreateReader()) as DataTemplate;
            }
            catch(Exception ex)
            {
                Bravevia.Phoenix.LogService.Log.Warning(ex.Message, null);
            }
            return datatemplate;
        }
	}
}
