/*
 * Wraps a Revit Document and hands out proxy objects for its levels, walls and wall types,
 * creating each through an injected factory and caching it so repeated requests return the same
 * proxy. Levels are cached one at a time as they are requested. Walls and wall types are collected
 * in full on the first request and are not refreshed afterwards. Walls receive this object as
 * their IDocumentProxy and wall types receive it as their IDocument, so both can call back into
 * the same caches.
 */
using Autodesk.Revit.DB;
using Fentedor.Revit.Composition;
using Fentedor.Revit.Elements;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentedor.Revit.DB.Elements
{
	internal class DocumentProxy : IDocument, IDocumentProxy
	{
		private readonly IFactory<WallTypeProxy, Autodesk.Revit.DB.WallType, IDocument> wallTypeProxyFactory;
		private readonly IFactory<WallProxy, Autodesk.Revit.DB.Wall, IDocumentProxy> wallProxyFactory;
		private readonly IFactory<LevelProxy, Level> levelProxyFactory;
		
		/// <summary>
		/// Filled one level at a time by GetLevelProxy and searched linearly by level id.
		/// </summary>
		private readonly List<LevelProxy> levels;
		
		private List<WallTypeProxy> wallTypes;
		private List<WallProxy> walls;

		public DocumentProxy(
			Document document, 
			IFactory<WallTypeProxy, Autodesk.Revit.DB.WallType, IDocument> wallTypeProxyFactory, 
			IFactory<WallProxy, Autodesk.Revit.DB.Wall, IDocumentProxy> wallProxyFactory, 
			IFactory<LevelProxy, Level> levelProxyFactory)
		{
			this.Document = document ?? throw new ArgumentNullException(nameof(document));
			this.wallTypeProxyFactory = wallTypeProxyFactory ?? throw new ArgumentNullException(nameof(wallTypeProxyFactory));
			this.wallProxyFactory = wallProxyFactory ?? throw new ArgumentNullException(nameof(wallProxyFactory));
			this.levelProxyFactory = levelProxyFactory ?? throw new ArgumentNullException(nameof(levelProxyFactory));

			this.levels = new List<LevelProxy>();
		}

		public Document Document { get; }

		public LevelProxy GetLevelProxy(ElementId levelId)
		{
			return this.GetLevelProxy(levelId, null);
		}

		public LevelProxy GetLevelProxy(Level level)
		{
			return this.GetLevelProxy(level.Id, level);
		}

		/// <summary>
		/// A given level is used directly; otherwise the id is resolved through the document, and
		/// the cast throws if the id names an element that is not a Level.
		/// </summary>
		public LevelProxy GetLevelProxy(ElementId levelId, Level level)
		{
			LevelProxy levelProxy = this.levels
				.FirstOrDefault(x => x.Level.Id == levelId);

			if (levelProxy == null)
			{
				if (level == null)
				{
					level = (Level)this.Document.GetElement(levelId);
				}
				levelProxy = this.levelProxyFactory.Create(level);
				this.levels.Add(levelProxy);
			}

			return levelProxy;
		}

		public IList<IWall> GetWalls()
		{
			if (this.walls == null)
			{
				using (FilteredElementCollector collector = new FilteredElementCollector(this.Document))
				{
					this.walls = collector.OfClass(typeof(Autodesk.Revit.DB.Wall))
						.ToElements()
						.OfType<Autodesk.Revit.DB.Wall>()
						.Select(x => this.wallProxyFactory.Create(x, this))
						.ToList();
				}
			}

			// Returns a new list on each call, so callers cannot change the cache, though the
			// proxies inside it are shared.
			return this.walls.Cast<IWall>().ToList();
		}

		private IList<WallTypeProxy> GetWallTypeProxies()
		{
			if (this.wallTypes == null)
			{
				using (FilteredElementCollector collector = new FilteredElementCollector(this.Document))
				{
					this.wallTypes = collector.OfClass(typeof(Autodesk.Revit.DB.WallType))
						.ToElements()
						.OfType<Autodesk.Revit.DB.WallType>()
						.Select(x => this.wallTypeProxyFactory.Create(x, this))
						.ToList();
				}
			}

			return this.wallTypes;
		}

		public WallTypeProxy GetWallTypeProxy(Autodesk.Revit.DB.WallType type)
		{
			// Single throws InvalidOperationException when the type is not in the cached list, for
			// example a wall type created after the cache was filled.
			return this.GetWallTypeProxies().Single(x => x.WallType.Id == type.Id);
		}

		public IList<IWallType> GetWallTypes()
		{
			return this.GetWallTypeProxies().Cast<IWallType>().ToList();
		}
	}
}
