/*
 * View model for one selected system's detail view. The constructor parses the detail data's
 * summary texts into observable collections once. LoadAsync fetches the model data and its project
 * status through the context, with refresh forcing both to be fetched again, and pads each load to
 * at least 400 ms. Property changes on the status object are relayed as Status notifications, and
 * the handler is detached when the status is replaced or the view model is disposed. Images are
 * cached per URI, ignoring case, and two commands load the model or open a print page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Fentedor.Revit.ComponentModel;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Web.Select;
using Fentedor.Revit.Windows;
using Fentedor.Revit.Windows.Dialogs;
using Fentedor.Revit.Windows.Input;
using Fentedor.Revit.Windows.Media;
using Fentedor.Revit.Windows.ViewModels;
using Serilog;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public class FentedorSelectSystemViewModel : LoadableViewModel
    {
        private readonly IFentedorSelectSystemViewModelContext context;
        private readonly IImageFactory imageFactory;
        private readonly ISelectUriFactory uriFactory;
        private readonly IErrorDialogService errorDialogService;
        private readonly Dictionary<string, BitmapSource> images = new(StringComparer.InvariantCultureIgnoreCase);
        private ISystemModelData model;
        /// <summary>
        /// Status object from the context; this view model holds a property-changed handler on it
        /// while it is assigned.
        /// </summary>
        private ISystemStatusViewModel status;

        public FentedorSelectSystemViewModel(
            ISelectSystemDetailData data,
            IFentedorSelectSystemViewModelContext context,
            IImageFactory imageFactory,
            ISelectUriFactory uriFactory,
            ISelectSystemCompositionParser compositionParser,
            ISelectSystemPropertiesParser propertiesParser,
            ISelectSystemNotesParser notesParser,
            ISelectSystemFramingDetailsParser framingDetailsParser,
            IErrorDialogService errorDialogService,
            ILogger logger) : base(logger?.ForContextEx<FentedorSelectSystemViewModel>())
        {
            // The parsers are used only in this constructor and are not stored.
            if (compositionParser == null) throw new ArgumentNullException(nameof(compositionParser));
            if (propertiesParser == null) throw new ArgumentNullException(nameof(propertiesParser));
            if (notesParser == null) throw new ArgumentNullException(nameof(notesParser));
            if (framingDetailsParser == null) throw new ArgumentNullException(nameof(framingDetailsParser));
            Data = data ?? throw new ArgumentNullException(nameof(data));
            this.context = context ?? throw new ArgumentNullException(nameof(context));
            this.imageFactory = imageFactory ?? throw new ArgumentNullException(nameof(imageFactory));
            this.uriFactory = uriFactory ?? throw new ArgumentNullException(nameof(uriFactory));
            this.errorDialogService = errorDialogService ?? throw new ArgumentNullException(nameof(errorDialogService));
            // Collections are filled once from the data given here; a later load does not rebuild
            // them.
            CompositionItems = new ObservableCollection<ISelectSystemCompositionItem>(compositionParser.Parse(data.CompositionSummary));
            Properties = new ObservableCollection<ISelectSystemPropertyItem>(propertiesParser.Parse(data.PropertiesSummary));
            Notes = new ObservableCollection<ISelectSystemNote>(notesParser.Parse(data.SystemNotes));
            FramingDetails = new ObservableCollection<ISelectSystemFramingDetail>(framingDetailsParser.Parse(data.FramingSummary));
            LoadModelCommand = new RelayCommand(LoadModel);
            PrintCommand = new RelayCommand(Print);
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching stops the status object from calling back into a disposed view model.
                status?.RemovePropertyChangedHandler(OnStatusPropertyChanged);
            }
            base.Dispose(disposing);
        }
        
        public ObservableCollection<ISelectSystemCompositionItem> CompositionItems { get; }

        public ISelectSystemDetailData Data { get; }

        public string Flag => this.Data.Flag;

        public ObservableCollection<ISelectSystemFramingDetail> FramingDetails { get; }

        public string FramingId => this.Data.FramingId;

        private BitmapSource GetImage(string uri)
        {
            // On a cache miss, the image is created and registered once; later calls return the
            // same BitmapSource.
            if (!images.TryGetValue(uri, out var image))
            {
                image = imageFactory.CreateImage(new Uri(uri));
                // The decode-failure handler is attached only when the image is first created, so
                // each cached image logs its failures once.
                image.DecodeFailed += OnImageDecodeFailed;
                images.Add(uri, image);
            }
            return image;
        }

        private void OnImageDecodeFailed(object sender, ExceptionEventArgs e)
        {
            Logger.Error(e.ErrorException, "Image Decode Failed");
        }

        public bool HasFramingDetails => FramingDetails.Count > 0;

        public bool HasNotes => Notes.Count > 0;

        protected override async Task LoadAsync(bool refresh, CancellationToken cancellationToken)
        {
            var stopwatch = Stopwatch.StartNew();
            try
            {
                // The model is fetched on the first load or when refresh is true; otherwise the
                // cached model is reused.
                if ((Model == null) || refresh)
                {
                    try
                    {
                        Model = await context.GetModelAsync(Data, cancellationToken);
                    }
                    catch (Exception e)
                    {
                        // A fetch error is logged and leaves Model null instead of failing the
                        // load.
                        Logger.Error(e, "Error retrieving model data");
                        Model = null;
                    }
                    finally
                    {
                        // In finally, so ValidModel is re-announced whether the fetch succeeded or
                        // not.
                        OnValidModelChanged();
                    }
                }
                // This runs after the fetch's try block, so an exception raised here escapes
                // LoadAsync and reaches the load-failure handling.
                Model?.CheckValidModel();
                // The status is fetched only when a model exists; with a null model, any earlier
                // status is kept.
                if (((status == null) || refresh) && (Model != null))
                {
                    // The handler is detached from the old status before it is replaced, so only
                    // the current object's changes are relayed.
                    status?.RemovePropertyChangedHandler(OnStatusPropertyChanged);
                    status = await context.GetStatusAsync(Model, cancellationToken);
                    status?.AddPropertyChangedHandler(OnStatusPropertyChanged);
                    OnStatusChanged();
                }
            }
            finally
            {
                stopwatch.Stop();
                // Padding keeps the loading state visible for at least 400 ms; a 150 ms load waits
                // another 250 ms.
                var minimumDuration = TimeSpan.FromMilliseconds(400);
                var actualDuration = stopwatch.Elapsed;
                // No padding once cancellation is requested, since Task.Delay with that token
                // would throw.
                if (actualDuration < minimumDuration && !cancellationToken.IsCancellationRequested)
                {
                    await Task.Delay(minimumDuration.Subtract(actualDuration), cancellationToken);
                }
            }
        }

        /// <summary>
        /// Async void: an exception from LoadModelAsync is logged here, as the command cannot observe it.
        /// </summary>
        private async void LoadModel()
        {
            try
            {
                // The current Model is passed as-is, which may be null if no model was loaded.
                await context.LoadModelAsync(Model);
            }
            catch (Exception e)
            {
                Logger.Error(e, "Error loading model");
            }
        }
        
        public ICommand LoadModelCommand { get; }
        
        public ISystemModelData Model
        {
            get => model;
            private set
            {
                // The interface comparison is by reference, so only a different object raises the
                // notification.
                if (value != model)
                {
                    model = value;
                    OnPropertyChanged(nameof(Model));
                }
            }
        }

        public ObservableCollection<ISelectSystemNote> Notes { get; }

        public int Number => this.Data.Number;

        protected override void OnLoadFailed(Exception ex)
        {
            if (ex is InvalidModelException invalidModelException)
            {
                Logger.Error(ex, "Invalid Model");
                // An invalid model is reported through this dialog; OnLoaded is called and the
                // base failure handling is skipped.
                OnLoaded();
                var errorMessages = new List<string>();
                // Each error field is added only when IsNullOrWhiteSpaceOrNA is false for it.
                if (!invalidModelException.Model.SystemError.IsNullOrWhiteSpaceOrNA())
                {
                    errorMessages.Add("System Error: " + invalidModelException.Model.SystemError);
                }
                if (!invalidModelException.Model.RevitError.IsNullOrWhiteSpaceOrNA())
                {
                    errorMessages.Add("Revit Error: " + invalidModelException.Model.RevitError);
                }
                // Messages are joined by newlines. With only RevitError set, the dialog detail is
                // the single line "Revit Error: …"; with neither set, it is null.
                var errorMessage = errorMessages.Count > 0 ? errorMessages.Join(Environment.NewLine) : null;
                errorDialogService.ShowErrorDialog(
                    "Invalid System",
                    "The system is not valid for modeling",
                    errorMessage);
            }
            else
            {
                base.OnLoadFailed(ex);
            }
        }

        private void OnStatusChanged()
        {
            OnPropertyChanged(nameof(Status));
        }

        private void OnStatusPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to the Status property are relayed; other property changes on the
            // status object are ignored.
            e.For(nameof(ISystemStatusViewModel.Status), OnStatusChanged);
        }

        private void OnValidModelChanged()
        {
            OnPropertyChanged(nameof(ValidModel));
        }

        private void Print()
        {
            // The model's Url is used when IsNullOrWhiteSpaceOrNA is false for it. A null Model
            // gives null == false, which is false, so the factory's print URI for ProjectSystemId
            // is used. The returned Process is disposed at once, which does not close what was
            // started.
            using var _ = Process.Start((Model?.Url.IsNullOrWhiteSpaceOrNA() == false ? new Uri(Model.Url) : uriFactory.GetPrintSystemUri(Data.ProjectSystemId, UriKind.Absolute)).ToString());
        }
        
        public ICommand PrintCommand { get; }
        
        public string ProjectReference => Data.ProjectReference;

        public ObservableCollection<ISelectSystemPropertyItem> Properties { get; }

        public string Remarks => this.Data.Remarks;

        /// <summary>
        /// Reports Unknown until a status has been loaded.
        /// </summary>
        public ProjectItemStatus Status => status?.Status ?? ProjectItemStatus.Unknown;

        public string SystemCode => this.Data.SystemCode;

        public string SystemId => this.Data.SystemId;

        /// <summary>
        /// Each read goes through the cache, so repeated bindings reuse one image per URI.
        /// </summary>
        public BitmapSource SystemIllustrationImageSource => GetImage(SystemIllustrationImageUri);

        public string SystemIllustrationImageUri => this.Data.IllustrationVerticalUrl;

        public string SystemType => this.Data.SystemType;

        /// <summary>
        /// False while no model is loaded.
        /// </summary>
        public bool ValidModel => Model?.ValidModel ?? false;
    }
}
