/*
 * Immutable pair of a layer name and a widget container key, which AbstractAnnouncementLayer
 * reads. Values are stored exactly as given, nulls included.
 */
namespace Ace.Announcements.Widget
{
    public class AnnouncementLayer
    {
        private readonly string _layerName;
        private readonly string _widgetContainerKey;


        public string LayerName
        {
            get { return _layerName; }
        }

        public string WidgetContainerKey
        {
            get { return _widgetContainerKey; }
        }

        public AnnouncementLayer(string layerName, string widgetContainerKey)
        {
            _widgetContainerKey = widgetContainerKey;
            _layerName = layerName;
        }
    }
}
