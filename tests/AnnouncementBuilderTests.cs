/*
 * Checks the announcement builder that the factory gives for a configured announcement name. A
 * full chain of overrides and additions must show up on the built model, and a plain build must
 * keep the configured values. Unknown and empty names give no builder. A second test requires that
 * an empty external reference leaves the model's own id in place.
 */
using System;
using System.Collections.Generic;
using Ace.Announcements.Completion;
using Ace.Announcements.Display;
using Ace.Announcements.Occurence;
using Ace.Announcements.Visibility;
using Ace.Tasking.Cancellation;
using Xunit;

namespace Ace.Announcements.Tests
{
    public class AnnouncementBuilderTests
    {
        [Fact]
        public void BuilderClonesTheConfiguredAnnouncementAndAppliesOverrides()
        {
            var factory = new TestHost().Factory;
            var token = new CancellationTokenSource().Token;
            var visibility = new AnnouncementVisibilityManager("Modal");
            // Each delegate is a separate lambda, so the tuple comparison below only passes if the
            // builder stored these very objects.
            AnnouncementCompletionDelegate onSuccess = result => { }, onError = result => { };
            AnnouncementShownDelegate onShown = shown => { };
            var reference = Guid.NewGuid();

            var model = factory.GetAnnouncementBuilder("BonusToast")
                .OverridePriority("High").OverrridePipelineType("Modal").OverrrideDisplayStrategyType("Banner")
                .OverrrideOccurenceStrategyType("Unknown").WithDecoratorStrategyType("OtherDecorator")
                .WithCancellation(token).WithVisibilityManager(visibility).WithCompletion(onSuccess, onError)
                .WithShownCallback(onShown).WithDuplicationBehaviour(AnnouncementDuplicationBehaviourEnum.AllowDuplication)
                .WithProperties(new Dictionary<string, object> { { "message", "changed" }, { "", "dropped" } })
                .WithExternalReference(reference).Build();

            Assert.Equal(("BonusToast", "High", "Modal", "Banner", "OtherDecorator"), (model.Name, model.Priority, model.PipelineType, model.DisplayStrategyType, model.DecoratorType));
            // The token comes from a live source, so it can be cancelled. The plain build further
            // down must report false, so without WithCancellation the model gets a token that
            // cannot be cancelled.
            Assert.True(model.CancellationToken.CanBeCancelled);
            Assert.Same(visibility, model.VisibilityInformationProvider);
            Assert.Equal((onSuccess, onError, onShown), (model.OnSuccess, model.OnError, model.OnAnnouncementShown));
            // Equality with a one-entry dictionary requires that the empty-key entry never reaches
            // the model and that the message holds the new text.
            Assert.Equal(new Dictionary<string, object> { { "message", "changed" } }, model.Properties.ToDictionary());
            Assert.Equal(reference, model.Id);

            // A fresh builder for the same name must show none of the overrides above, so they
            // must not have leaked into the configured announcement.
            var configured = factory.GetAnnouncementBuilder("BonusToast").Build();
            Assert.Equal(("Low", "ToastOverlay", "NotificationDecorator"), (configured.Priority, configured.PipelineType, configured.DecoratorType));
            Assert.Equal("10 bonus spins added", configured.Properties.ToDictionary()["message"].ToString());
            Assert.False(configured.CancellationToken.CanBeCancelled);

            // An empty name and an unconfigured name each give null instead of a builder.
            Assert.Null(factory.GetAnnouncementBuilder(""));
            Assert.Null(factory.GetAnnouncementBuilder("Jackpot"));
        }

        [Fact]
        public void AnEmptyExternalReferenceKeepsTheModelId()
        {
            var builder = new TestHost().Factory.GetAnnouncementBuilder("BonusToast");
            var id = builder.Build().Id;

            // The same builder is reused, so the id from its earlier build is the expected value.
            // Passing Guid.Empty as the external reference must not replace it.
            Assert.Equal(id, builder.WithExternalReference(Guid.Empty).Build().Id);
            Assert.NotEqual(Guid.Empty, id);
        }
    }
}
