/*
 * Wraps an announcement model with a request Guid created per instance and exposes the model's
 * Priority as its layer. WidgetVariantAnnouncement adds a settable widget variant name and type.
 */
using System;
using Ace.Announcements.Model;

namespace Ace.Announcements.Scheduling
{
    public class SimpleAnnouncement : IAnnouncement
    {
        private readonly AnnouncementModel _model;
        private readonly Guid _requestGuid;


        public AnnouncementModel Model
        {
            get { return _model; }
        }

        public Guid RequestId
        {
            get { return _requestGuid; }
        }

        public string Layer
        {
            // Read from the model on each access, so it throws when the model is null.
            get { return _model.Priority; }
        }


        public SimpleAnnouncement(AnnouncementModel model)
        {
            _model = model;
            // Each instance gets a new Guid, so two announcements built from the same model have
            // different RequestId values.
            _requestGuid = Guid.NewGuid();
        }

        public bool Equals(SimpleAnnouncement otherAnnouncement)
        {
            // Equality needs equal models and the same RequestId. Since that Guid is new per
            // instance, in practice only an instance compared with itself is equal.
            if(otherAnnouncement != null && Model.Equals(otherAnnouncement.Model))
            {
                return RequestId.ToString() == otherAnnouncement.RequestId.ToString();
            }

            return false;
        }
    }

    public class WidgetVariantAnnouncement : SimpleAnnouncement
    {
        private string _variantName;
        private string _variantType;

        public string WidgetVariantName
        {
            get { return _variantName; }
            set { _variantName = value; }
        }

        public string WidgetVariantType
        {
            get { return _variantType; }
            set { _variantType = value; }
        }

        public WidgetVariantAnnouncement(AnnouncementModel model) : base(model)
        {
        }
    }
}
