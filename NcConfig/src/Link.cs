/*
 * Groups the controllers on one bus link and gives the link a localized description and a tree
 * icon for display. Clone copies the link and builds a new Controller for each existing one,
 * passing the new link as its owner, so the copy's controller list holds no object of the
 * original's list.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows.Media.Imaging;
using GalaSoft.MvvmLight;
using ICSharpCode.Core;
using ICSharpCode.Core.Presentation;

namespace NcConfig
{
    public class Link : ObservableObject, ICloneable
    {
        public Link()
        {
            Controllers = new ObservableCollection<Controller>();
        }

        /// <summary>
        /// The setter is internal, so only code in this assembly can set the link. Clone carries
        /// the value over to the copy.
        /// </summary>
        public BusLink LinkName { get; internal set; }

        public string LinkDesc
        {
            // Only Bus0 and Bus1 map to resource strings. Any other BusLink value returns an empty
            // string.
            get
            {
                string temp = string.Empty;
                switch (LinkName)
                {
                    case BusLink.Bus0:
                        temp = ResourceService.GetString("NcConfig.Topology.LambdaLink");
                        break;
                    case BusLink.Bus1:
                        temp = ResourceService.GetString("NcConfig.Topology.PannelLink");
                        break;
                }

                return temp;
            }
        }

        public BitmapSource Icon
        {
            get
            {
                return PresentationResourceService.GetBitmapSource("ConfigTree.Device");
            }
        }

        public ObservableCollection<Controller> Controllers
        {
            get;
            private set;
        }

        public object Clone()
        {
            var link = new Link() { LinkName = this.LinkName };

            // Each controller is rebuilt with the clone as its link. The name, info and Ports
            // values are passed through as they are.
            foreach (var item in this.Controllers)
            {
                link.Controllers.Add(new Controller(link, item.ControllerName, item.ControllerInfo, item.Ports));
            }

            return link;
        }
    }
}
