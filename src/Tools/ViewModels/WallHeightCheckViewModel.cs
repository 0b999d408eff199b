/*
 * Presents one wall as a row of the height check results. Every property reads through to the
 * wrapped wall, its level or its type on each get, so the values reflect the wall at each read
 * rather than a copy. SystemNo shows the wall type's Model.
 */
namespace Fentedor.Revit.Tools.ViewModels
{
    using System;
    using Fentedor.Revit.Elements;
    using Fentedor.Revit.Windows.ViewModels;

    public class WallHeightCheckViewModel : ViewModel, IWallHeightCheckViewModel
    {
        public WallHeightCheckViewModel(IWall wall)
        {
            this.wall = wall ?? throw new ArgumentNullException(nameof(wall));
        }

        public double ActualHeight => this.wall.GetActualHeight();

        public long ElementId => this.wall.Id;

        public string LevelName => this.wall.Level.Name;

        public double? MaxHeight => this.wall.Type.MaxHeight;

        public string SystemNo => this.wall.Type.Model;

        public string TypeName => this.wall.Type.Name;

        private readonly IWall wall;
    }
}
