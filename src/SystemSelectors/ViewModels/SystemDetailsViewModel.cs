/*
 * Fetches one system's details through the API client and turns the flat map of names to values
 * into composition headings, numbered notes and two bitmap images for binding. A load sets Data
 * first, and its setter also notifies the two image URI properties, since they are computed from
 * it. The collections and images are then rebuilt from the new data. Every value is read through
 * GetValue, so an entry with no usable value is left out. The helper maps field names to their
 * comment fields and to support-report headings.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Windows.Media;
using Fentedor.Revit.Windows.ViewModels;
using Serilog;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    /// <summary>
    /// Details of one catalogue system, loaded from the web service: its composition headings with
    /// their values and comments, its notes and support reports, and its two images.
    /// </summary>
    public class SystemDetailsViewModel : LoadableViewModel, ISystemDetailsViewModel
    {
        private readonly IFentedorApiClient client;
        private readonly IImageFactory imageFactory;
        private readonly ICompositionDataHelper compositionDataHelper;
        /// <summary>
        /// Null until the first fetch completes; GetValue checks for it, so the URI properties read
        /// null before then.
        /// </summary>
        private ISystemDetailsData data;
        private BitmapSource systemIllustrationImageSource;
        private BitmapSource systemImageSource;

        public SystemDetailsViewModel(
            IFentedorSystem system,
            IFentedorApiClient client,
            IImageFactory imageFactory,
            ICompositionDataHelper compositionDataHelper,
            ILogger logger) : base(logger?.ForContextEx<SystemDetailsViewModel>())
        {
            System = system ?? throw new ArgumentNullException(nameof(system));
            this.client = client ?? throw new ArgumentNullException(nameof(client));
            this.imageFactory = imageFactory ?? throw new ArgumentNullException(nameof(imageFactory));
            this.compositionDataHelper = compositionDataHelper ?? throw new ArgumentNullException(nameof(compositionDataHelper));
            // The collections are made once and cleared in place on each load, so bindings keep
            // the same instances.
            CompositionItems = new ObservableCollection<SystemCompositionItemViewModel>();
            SystemNotes = new ObservableCollection<SystemNoteViewModel>();
        }

        public ObservableCollection<SystemCompositionItemViewModel> CompositionItems { get; }

        public ISystemDetailsData Data
        {
            get => data;
            private set
            {
                if (value != data)
                {
                    data = value;
                    OnPropertyChanged(nameof(Data));
                    // The URI properties have no fields of their own and read from data, so a new
                    // Data must notify them as well.
                    OnPropertyChanged(nameof(SystemIllustrationImageUri));
                    OnPropertyChanged(nameof(SystemImageUri));
                }
            }
        }

        public IFentedorSystem System { get; }

        public BitmapSource SystemIllustrationImageSource
        {
            get => systemIllustrationImageSource;
            private set
            {
                if (value != systemIllustrationImageSource)
                {
                    systemIllustrationImageSource = value;
                    OnPropertyChanged(nameof(SystemIllustrationImageSource));
                }
            }
        }

        public string SystemIllustrationImageUri => GetValue(SystemDataConstants.SystemIllustrationH);

        public BitmapSource SystemImageSource
        {
            get => systemImageSource;
            private set
            {
                if (value != systemImageSource)
                {
                    systemImageSource = value;
                    OnPropertyChanged(nameof(SystemImageSource));
                }
            }
        }

        public string SystemImageUri => GetValue(SystemDataConstants.SystemImage);

        public ObservableCollection<SystemNoteViewModel> SystemNotes { get; }

        /// <summary>
        /// A failed load keeps what an earlier load showed; a completed one replaces all of it.
        /// </summary>
        protected override async Task LoadAsync(bool refresh, CancellationToken cancellationToken)
        {
            // The fetch comes before any Clear, so a call that throws or is cancelled leaves the
            // earlier contents in place.
            Data = await client.GetSystemDetailsAsync(System.UniqueId, refresh, cancellationToken);

            // Shown composition fields that have a value, under one heading per display name; a
            // field's comment, when it has one, goes with its value.
            CompositionItems.Clear();
            // A field whose Display equals the none option stays hidden, even when it has a value.
            var compositionFields = Data.Fields.Where(x => x.Category == SystemDataConstants.CompositionCategoryName
                && x.Display != SystemDataConstants.DisplayOptionNone && GetValue(x.Name) != null);
            // GroupBy keeps the order in which headings first appear, and the field order inside
            // each one. Fields A and C under "Frame" and B under "Board", in the order A, B, C,
            // give Frame [A, C] and then Board [B].
            foreach (var fields in compositionFields.GroupBy(x => x.DisplayName))
            {
                var item = new SystemCompositionItemViewModel(fields.Key);
                // A comment value is also read through GetValue, so a blank or NA comment becomes
                // null, the same as a field with no comment field.
                fields.Select(x => new SystemCompositionItemValueViewModel(GetValue(x.Name),
                        compositionDataHelper.TryGetNoteNameForField(x.Name, out var noteName) ? GetValue(noteName) : null))
                    .ForEach(item.Values.Add);
                CompositionItems.Add(item);
            }

            // The system's notes in order, then the support reports under their headings.
            SystemNotes.Clear();
            // One counter serves both loops, so reports carry on from the notes: three notes are
            // numbered 1 to 3, and the first report is 4. Blank notes are removed before
            // numbering, so they leave no gap.
            var number = 0;
            Data.Notes.Values.Where(x => !x.IsNullOrWhiteSpaceOrNA())
                .ForEach(x => SystemNotes.Add(new SystemNoteViewModel(++number, null, x)));
            foreach (var field in Data.Fields)
            {
                // The pattern only matches a value that GetValue returns, so a report whose text
                // is blank or NA is skipped without using up a number.
                if (compositionDataHelper.TryGetSupportNoteHeading(field.Name, out var heading) && GetValue(field.Name) is string report)
                {
                    SystemNotes.Add(new SystemNoteViewModel(++number, heading, report));
                }
            }

            // The URIs are read after this load has set Data, so the images match the new data. A
            // null or relative URI gives no image.
            SystemIllustrationImageSource = CreateImage(SystemIllustrationImageUri);
            SystemImageSource = CreateImage(SystemImageUri);
        }

        private BitmapSource CreateImage(string uri)
        {
            if (!Uri.TryCreate(uri, UriKind.Absolute, out var uriSource))
            {
                return null;
            }

            // A decode failure is only logged; the view shows no image.
            var image = imageFactory.CreateImage(uriSource);
            image.DecodeFailed += OnImageDecodeFailed;
            return image;
        }

        /// <summary>
        /// Missing, blank and "NA" values all read as null.
        /// </summary>
        private string GetValue(string name)
        {
            return data != null && name != null && data.Values.TryGetValue(name, out var value) && !value.IsNullOrWhiteSpaceOrNA() ? value : null;
        }

        /// <summary>
        /// Only the exception is logged; the sender isn't used.
        /// </summary>
        private void OnImageDecodeFailed(object sender, ExceptionEventArgs e)
        {
            Logger.Error(e.ErrorException, "Image Decode Failed");
        }
    }
}
