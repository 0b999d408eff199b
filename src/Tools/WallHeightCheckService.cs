/*
 * Runs the wall height check. It gathers qualifying wall types from the adapter and compares each
 * of their walls with the type's maximum height. It then either shows a modal results window or
 * reports through a task dialog. Row view models, the window view model and the window all come
 * from injected factories, so the service only wires them together. Every dialog and window is
 * parented to the given owner window handle.
 */
namespace Fentedor.Revit.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Fentedor.Revit.Composition;
    using Fentedor.Revit.Elements;
    using Fentedor.Revit.Tools.ViewModels;
    using Fentedor.Revit.Windows;
    using Fentedor.Revit.Windows.Dialogs;

    public class WallHeightCheckService : IWallHeightCheckService
    {
        public WallHeightCheckService(
            IFactory<WallHeightCheckViewModel, IWall> wallViewModelFactory,
            IFactory<WallHeightCheckWindowViewModel, IEnumerable<IWallHeightCheckViewModel>> windowViewModelFactory,
            IFactory<WallHeightCheckWindow> windowFactory,
            ITaskDialogService taskDialogService)
        {
            this.wallViewModelFactory =
                wallViewModelFactory ?? throw new ArgumentNullException(nameof(wallViewModelFactory));
            this.windowViewModelFactory =
                windowViewModelFactory ?? throw new ArgumentNullException(nameof(windowViewModelFactory));
            this.windowFactory = windowFactory ?? throw new ArgumentNullException(nameof(windowFactory));
            this.taskDialogService = taskDialogService ?? throw new ArgumentNullException(nameof(taskDialogService));
        }

        public void CheckWallHeights(IWallHeightCheckServiceAdapter adapter, IntPtr ownerWindowHandle)
        {
            // Keeps only types whose Manufacturer passes In for the two listed names and that have
            // a MaxHeight. The result is materialised once, so the emptiness test and the loop see
            // the same set.
            IWallType[] wallTypes = adapter.GetWallTypes()
                .Where(x => x.Manufacturer.In("Fentedor", "Obvivel Plasterboard"))
                .Where(x => x.MaxHeight.HasValue)
                .ToArray();
            // An empty set ends the check with an information dialog and opens no window.
            if (!wallTypes.Any())
            {
                taskDialogService.Show(
                    ownerWindowHandle,
                    "Wall Height Check",
                    TaskDialogIcon.Information,
                    "No Wall Types were found",
                    "There were no Fentedor Wall Types found that require height checking.");
                return;
            }

            int totalChecked = 0;
            List<WallHeightCheckViewModel> results = new List<WallHeightCheckViewModel>();
            foreach (IWallType wallType in wallTypes)
            {
                // The filter above guarantees MaxHeight has a value, so this test only skips types
                // whose limit is zero or negative; their walls are not counted.
                if (!wallType.MaxHeight.HasValue || wallType.MaxHeight.Value <= 0)
                {
                    continue;
                }

                // The walls are copied to an array before the loop, so each type's wall list is
                // enumerated once.
                foreach (IWall wall in wallType.GetWalls().ToArray())
                {
                    totalChecked++;
                    // Only heights strictly above the limit are reported: with MaxHeight 3000, a
                    // wall at 3000 passes and one at 3000.5 becomes a result row. Every wall that
                    // reaches this test adds to totalChecked, whether or not it fails.
                    if (!(wall.GetActualHeight() > wallType.MaxHeight))
                    {
                        continue;
                    }

                    WallHeightCheckViewModel viewModel = this.wallViewModelFactory.Create(wall);
                    results.Add(viewModel);
                }
            }

            // Any failing wall opens the results window, centred on the owner set from the handle.
            // ShowDialog blocks until the window closes, and no summary dialog follows.
            if (results.Any())
            {
                WallHeightCheckWindowViewModel windowViewModel = this.windowViewModelFactory.Create(results);
                WallHeightCheckWindow wallHeightWindow = this.windowFactory.Create();
                wallHeightWindow.DataContext = windowViewModel;
                wallHeightWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                wallHeightWindow.SetOwnerWindow(ownerWindowHandle);
                wallHeightWindow.ShowDialog();
                return;
            }

            // The singular wording applies only when exactly one wall was checked. Zero is
            // possible when every kept type has a non-positive limit or no walls, and it uses the
            // plural form.
            string text = (totalChecked == 1)
                ? "Successfully checked {0} Wall.  This Wall does not exceed the Max Height specified in the Wall Type."
                : "Successfully checked {0} Walls.  None of these Walls exceed the Max Height specified in the Wall Type.";
            this.taskDialogService.Show(
                ownerWindowHandle,
                "Wall Height Check",
                TaskDialogIcon.Information,
                "Check completed successfully",
                string.Format(text, totalChecked));
        }

        private readonly IFactory<WallHeightCheckViewModel, IWall> wallViewModelFactory;

        private readonly IFactory<WallHeightCheckWindowViewModel, IEnumerable<IWallHeightCheckViewModel>>
            windowViewModelFactory;

        private readonly IFactory<WallHeightCheckWindow> windowFactory;

        private readonly ITaskDialogService taskDialogService;
    }
}
