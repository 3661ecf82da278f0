/*
 * Covers two display-side pieces without any scheduling: the visibility manager's change callbacks
 * and the disposal of the layer base class. The layer is exercised through a minimal subclass, and
 * a counting lifetime manager records how often it is disposed.
 */
using System.Collections.Generic;
using Ace.Announcements.Visibility;
using Ace.Announcements.Widget;
using Ace.Core.Lifetime;
using Ace.OutsideLibraries;
using Xunit;

namespace Ace.Announcements.Tests
{
    public class DisplaySideTests
    {
        [Fact]
        public void TheVisibilityManagerTellsSubscribersOfEachRealChange()
        {
            var manager = new AnnouncementVisibilityManager("Modal");
            manager.Show();
            Assert.True(manager.IsVisible);
            var heard = new List<(string, bool)>();
            // The subscriber is added after the first Show, so that change is not heard. Show or
            // Hide calls that leave the state unchanged must stay silent, which leaves exactly one
            // hide and one show.
            manager.SubscribeToVisibilityChanges((layer, visible) => heard.Add((layer, visible)));

            manager.Show();
            manager.Hide();
            manager.Hide();
            manager.Show();

            Assert.Equal(new[] { ("Modal", false), ("Modal", true) }, heard);
            Assert.True(manager.IsVisible);
        }

        [Fact]
        public void DisposingALayerDisposesItsDecoratorAndLifetimeManagerOnce()
        {
            var host = new TestHost(attachDisplay: false);
            var decorator = host.Factory.CreateDecorator(host.Schedule("BonusToast"));
            // The decorator is initialised by hand so that it listens for notifications. Disposing
            // the layer must stop that, and the unheard accept below checks it.
            decorator.Initialise();
            var lifetime = new CountingLifetimeManager();
            var layer = new Layer(new AnnouncementLayer("Toasts", "ToastContainer")) { Decorator = decorator, WidgetLifetimeManager = lifetime };

            layer.Dispose();
            // The second Dispose must be harmless: the counter stays at one because the layer
            // drops its references after the first.
            layer.Dispose();
            host.Send(NotificationAnnouncementDecorator.AcceptNotificationName, "unheard");

            Assert.Equal(("Toasts", "ToastContainer"), (layer.LayerName, layer.WidgetContainerKey));
            // A null AnnouncementLayer gives an empty container key rather than failing.
            Assert.Equal(string.Empty, new Layer(null).WidgetContainerKey);
            Assert.Equal(1, lifetime.Disposals);
            Assert.Null(layer.Decorator);
            Assert.Null(layer.WidgetLifetimeManager);
            // No success is recorded, because the disposed decorator must no longer react to the
            // accept notification.
            Assert.Empty(host.Successes);
        }

        private sealed class Layer : AbstractAnnouncementLayer
        {
            public Layer(AnnouncementLayer announcementLayer) : base(announcementLayer)
            {
            }
        }

        private sealed class CountingLifetimeManager : ILifetimeManager
        {
            public int Disposals;

            public void Dispose() => Disposals++;
        }
    }
}
