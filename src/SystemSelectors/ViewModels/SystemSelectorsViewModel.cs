/*
 * Keeps one active selector out of a list of system selectors and turns its selected item into
 * three things: a details view model, an optional framing system selector, and a cached
 * SystemModelViewModel. The cached model is looked up by a key built from the system and, when
 * UseFramingSystem is on, the framing system. The setters move property-changed handlers and
 * activation from the outgoing selector, framing selector or selected system to the incoming one,
 * so only the current ones drive updates here. Status and load requests from the created system
 * models are forwarded to the context, and the show-details flag is remembered separately for each
 * selector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Fentedor.Revit.ComponentModel;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Factories;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Windows;
using Fentedor.Revit.Windows.Threading;
using Fentedor.Revit.Windows.ViewModels;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public class SystemSelectorsViewModel : ActivatableViewModel, ISystemModelViewModelContext, IDisposable
    {
        private readonly ISystemSelectorsViewModelContext context;
        private readonly ISystemDetailsViewModelFactory detailsViewModelFactory;
        private readonly IFramingSystemSelectorViewModelFactory framingSystemSelectorViewModelFactory;
        private readonly ISystemModelViewModelFactory systemModelViewModelFactory;

        private ISystemDetailsViewModel details;
        private IFramingSystemSelectorViewModel framingSystemSelector;
        private SystemModelViewModel selectedSystem;
        private ISystemSelectorViewModel selector;
        private bool useFramingSystem;

        /// <summary>
        /// Keyed by selector instance; a selector that was never set reads as false.
        /// </summary>
        private readonly Dictionary<ISystemSelectorViewModel, bool> showDetailsBySelector = new Dictionary<ISystemSelectorViewModel, bool>();
        /// <summary>
        /// Cache keyed by the GetSystemKey result, so selecting the same system and framing pair
        /// again reuses one view model. Entries are only disposed by Dispose and are never removed
        /// before that.
        /// </summary>
        private readonly Dictionary<string, SystemModelViewModel> systemModels = new Dictionary<string, SystemModelViewModel>();

        public SystemSelectorsViewModel(
            ISystemSelectorsViewModelContext context,
            ISystemDetailsViewModelFactory detailsViewModelFactory,
            IFramingSystemSelectorViewModelFactory framingSystemSelectorViewModelFactory,
            ISystemModelViewModelFactory systemModelViewModelFactory,
            params ISystemSelectorViewModel[] selectorViewModels)
        {
            if (selectorViewModels == null)
                throw new ArgumentNullException(nameof(selectorViewModels));

            this.context = context ?? throw new ArgumentNullException(nameof(context));
            this.detailsViewModelFactory = detailsViewModelFactory ?? throw new ArgumentNullException(nameof(detailsViewModelFactory));
            this.framingSystemSelectorViewModelFactory = framingSystemSelectorViewModelFactory ?? throw new ArgumentNullException(nameof(framingSystemSelectorViewModelFactory));
            this.systemModelViewModelFactory = systemModelViewModelFactory ?? throw new ArgumentNullException(nameof(systemModelViewModelFactory));

            // Assigning through the Selector property hooks and activates the first selector and
            // builds its views. With an empty list Selector stays null and the setter does
            // nothing.
            Selectors = new System.Collections.ObjectModel.ObservableCollection<ISystemSelectorViewModel>(selectorViewModels);
            Selector = Selectors.FirstOrDefault();
        }

        public void Dispose()
        {
            Selectors.OfType<IDisposable>().DisposeAll();
            systemModels.Values.DisposeAll();
        }

        public ISystemDetailsViewModel Details
        {
            get => details;
            private set
            {
                // The old details are deactivated and disposed before they are replaced. Assigning
                // the same instance again skips this, so a view model still in use is not
                // disposed.
                if (value != details)
                {
                    details?.Deactivate();
                    (details as IDisposable)?.Dispose();
                    details = value;
                    OnPropertyChanged(nameof(Details));
                }
            }
        }

        public IFramingSystemSelectorViewModel FramingSystemSelector
        {
            get => framingSystemSelector;
            private set
            {
                // Unhooking the outgoing framing selector stops its SelectedItem changes from
                // recomputing SelectedSystem after it has been disposed.
                if (value != framingSystemSelector)
                {
                    framingSystemSelector?.Deactivate();
                    framingSystemSelector?.RemovePropertyChangedHandler(OnFramingSystemSelectorPropertyChanged);
                    (framingSystemSelector as IDisposable)?.Dispose();
                    framingSystemSelector = value;
                    framingSystemSelector?.AddPropertyChangedHandler(OnFramingSystemSelectorPropertyChanged);
                    OnPropertyChanged(nameof(FramingSystemSelector));
                }
            }
        }

        /// <summary>
        /// Both methods only forward to the context, so system models created with this object as
        /// their context reach the window's shared status cache and its add-to-project flow.
        /// </summary>
        public Task<ISystemStatusViewModel> GetStatusAsync(ISystemModelData data, CancellationToken cancellationToken = default) =>
            context.GetStatusAsync(data, cancellationToken);

        /// <summary>
        /// Returns null when the system's UniqueId is null, whitespace or NA. Otherwise the key is
        /// the id, with "|" and the framing id appended when a framing system with a usable id is
        /// given. For example, ids "S1" and "F7" give "S1|F7", and "S1" with no framing system
        /// gives "S1".
        /// </summary>
        private string GetSystemKey(IFentedorSystem system, IFentedorFramingSystem framingSystem)
        {
            if (system.UniqueId.IsNullOrWhiteSpaceOrNA() == false)
            {
                var builder = new System.Text.StringBuilder(system.UniqueId);
                if (framingSystem != null && framingSystem.UniqueId.IsNullOrWhiteSpaceOrNA() == false)
                    builder.Append($"|{framingSystem.UniqueId}");

                return builder.ToString();
            }

            return null;
        }

        public IntPtr GetWindowHandle() => context.GetWindowHandle();

        public Task LoadModelAsync(ISystemModelData data, CancellationToken cancellationToken = default) =>
            context.LoadModelAsync(data, cancellationToken);

        /// <summary>
        /// Only the framing selector's SelectedItem is handled, and it recomputes SelectedSystem
        /// without rebuilding Details.
        /// </summary>
        private void OnFramingSystemSelectorPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) =>
            e.For(nameof(IFramingSystemSelectorViewModel.SelectedItem), OnSystemSelectionChanged);

        private void OnSelectedItemChanged() => OnSelectedItemChanged(updateShowDetails: true);

        /// <summary>
        /// When updateShowDetails is true, ShowDetails for the current selector becomes true if
        /// either a details or a framing view model exists. A selector switch passes false so that
        /// the flag remembered for that selector is kept.
        /// </summary>
        private void OnSelectedItemChanged(bool updateShowDetails)
        {
            // A missing selector or an item that is not an IFentedorSystem yields null for both
            // views, which deactivates and disposes the previous ones.
            var system = Selector?.SelectedItem as IFentedorSystem;

            Details = system
                ?.Transform(detailsViewModelFactory.CreateDetailsViewModel);

            // A framing selector is built only when the system's framing code is not blank;
            // otherwise it is set to null.
            FramingSystemSelector = system
                ?.TransformIf(x => x.GetFramingCode().IsNullOrWhiteSpace() == false, framingSystemSelectorViewModelFactory.CreateFramingSystemSelectorViewModel);

            if (updateShowDetails)
                ShowDetails = (Details != null) || (FramingSystemSelector != null);
        }

        private void OnSelectedSystemLoadStatusChanged() => OnPropertyChanged(nameof(SelectedSystemLoadStatus));

        private void OnSelectedSystemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            e.For(nameof(SystemModelViewModel.LoadStatus), OnSelectedSystemLoadStatusChanged);
            e.For(nameof(SystemModelViewModel.Status), OnSelectedSystemStatusChanged);
        }

        private void OnSelectedSystemStatusChanged() => OnPropertyChanged(nameof(SelectedSystemStatus));

        private void OnSelectorChanged()
        {
            OnPropertyChanged(nameof(Selector));
            // The details and framing views are rebuilt first, then SelectedSystem is
            // recomputed for the new selector.
            OnSelectedItemChanged(updateShowDetails: false);
            OnSystemSelectionChanged();
        }

        private void OnSelectorPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The order matters: OnSelectedItemChanged rebuilds FramingSystemSelector first, so
            // OnSystemSelectionChanged reads the new framing selector's SelectedItem.
            e.For(nameof(ISystemSelectorViewModel.SelectedItem), OnSelectedItemChanged);
            e.For(nameof(ISystemSelectorViewModel.SelectedItem), OnSystemSelectionChanged);
        }

        private void OnSystemSelectionChanged()
        {
            if ((Selector?.SelectedItem) is not IFentedorSystem system)
                SelectedSystem = null;
            else
            {
                // The framing system counts only while UseFramingSystem is on. The same system
                // therefore gets separate cached models, for example "S1" with the flag off and
                // "S1|F7" with it on.
                var framingSystem = (UseFramingSystem) ? FramingSystemSelector?.SelectedItem : null;
                var systemKey = GetSystemKey(system, framingSystem);

                // A system without a usable id produces a null key, and in that case
                // SelectedSystem keeps its previous value.
                if (systemKey.IsNullOrEmpty() == false)
                {
                    if (systemModels.TryGetValue(systemKey, out var systemModel) == false)
                    {
                        // Passing this as the context routes the new model's status and load
                        // requests through GetStatusAsync and LoadModelAsync.
                        systemModel = systemModelViewModelFactory.CreateViewModel(system, framingSystem, this);
                        systemModels.Add(systemKey, systemModel);
                    }

                    SelectedSystem = systemModel;
                }
            }
        }

        public SystemModelViewModel SelectedSystem
        {
            get => selectedSystem;
            private set
            {
                // The outgoing model is deactivated and unhooked before the incoming one is
                // activated and hooked, so only the current model's changes are relayed.
                if (value != selectedSystem)
                {
                    selectedSystem?.Deactivate();
                    selectedSystem?.RemovePropertyChangedHandler(OnSelectedSystemPropertyChanged);
                    selectedSystem = value;
                    selectedSystem?.Activate();
                    selectedSystem?.AddPropertyChangedHandler(OnSelectedSystemPropertyChanged);
                    OnPropertyChanged(nameof(SelectedSystem));
                    // The status and the load status change along with the selection, so both
                    // are raised here.
                    OnSelectedSystemStatusChanged();
                    OnSelectedSystemLoadStatusChanged();
                }
            }
        }

        public AsyncStatus? SelectedSystemLoadStatus => SelectedSystem?.LoadStatus;

        /// <summary>
        /// Reads Unknown when nothing is selected.
        /// </summary>
        public ProjectItemStatus SelectedSystemStatus => SelectedSystem?.Status ?? ProjectItemStatus.Unknown;

        public ISystemSelectorViewModel Selector
        {
            get => selector;
            set
            {
                if (value != selector)
                {
                    selector?.Deactivate();
                    selector?.RemovePropertyChangedHandler(OnSelectorPropertyChanged);
                    selector = value;
                    selector?.AddPropertyChangedHandler(OnSelectorPropertyChanged);
                    selector?.Activate();
                    OnSelectorChanged();
                }
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<ISystemSelectorViewModel> Selectors { get; }

        public bool ShowDetails
        {
            // Looked up by the current selector, so switching selectors shows that selector's own
            // remembered flag.
            get => showDetailsBySelector.GetValueOrDefault(Selector);
            set
            {
                if (value != ShowDetails)
                {
                    showDetailsBySelector[Selector] = value;
                    OnPropertyChanged(nameof(ShowDetails));
                }
            }
        }

        public bool UseFramingSystem
        {
            get => useFramingSystem;
            set
            {
                if (value != useFramingSystem)
                {
                    useFramingSystem = value;
                    OnPropertyChanged(nameof(UseFramingSystem));
                    // Recomputes SelectedSystem because turning the flag on or off adds or drops
                    // the framing part of the cache key.
                    OnSystemSelectionChanged();
                }
            }
        }
    }
}
