/*
 * Adds wall and ceiling system types to an open Revit document from system data fetched over the
 * web API. AddToProjectAsync picks the wall or ceiling path. Each path opens one transaction,
 * reuses a type of the same name or duplicates a base type, and then calls CreateTypeAsync.
 * CreateTypeAsync fills the type's parameters and rebuilds its compound structure, one layer per
 * data layer. Wall types, ceiling types and materials are each read from the document once and
 * then cached on the instance. A failed system rolls back its transaction and empties the material
 * cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Autodesk.Revit.DB;
using JetBrains.Annotations;

using Serilog;

using Fentedor.Revit.DB;
using Fentedor.Revit.DB.Services;
using Fentedor.Revit.Logging.Serilog;
using Fentedor.Revit.SystemSelectors.Data;
using Fentedor.Revit.SystemSelectors.Parameters;
using Fentedor.Revit.Web;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors
{
    internal class SystemSelectorProjectAdapter : ISystemSelectorProjectAdapter, IDisposable
    {
        private readonly Document                 document;
        private readonly IFentedorApiClient         client;
        private readonly IParameterInfoService    parameterInfoService;
        private readonly IParameterService        parameterService;
        private readonly IUnitConversionService   unitConversionService;
        private readonly ILogger                  logger;

        /// <summary>
        /// Filled on first use from the document; types committed by CreateWallTypeAsync are
        /// appended, so the list stays usable for later name lookups.
        /// </summary>
        private List<WallType>                    wallTypes;
        /// <summary>
        /// Cached so the search for a base type runs once per adapter.
        /// </summary>
        private WallType                          baseWallType;

        private List<CeilingType>                 ceilingTypes;
        private CeilingType                       baseCeilingType;

        /// <summary>
        /// Material cache keyed by exact, case-sensitive name. It is set to null after a rollback,
        /// so the next lookup rebuilds it from the document and drops materials that were loaded
        /// inside the undone transaction.
        /// </summary>
        private Dictionary<string, Autodesk.Revit.DB.Material> materials;
        
        
        public SystemSelectorProjectAdapter(Document document, IFentedorApiClient client, IParameterInfoService parameterInfoService, IParameterService parameterService, IUnitConversionService unitConversionService, ILogger logger)
        {
            this.document               = document              ?? throw new ArgumentNullException(nameof(document));
            this.client                 = client                ?? throw new ArgumentNullException(nameof(client));
            this.parameterInfoService   = parameterInfoService  ?? throw new ArgumentNullException(nameof(parameterInfoService));
            this.parameterService       = parameterService      ?? throw new ArgumentNullException(nameof(parameterService));
            this.unitConversionService  = unitConversionService ?? throw new ArgumentNullException(nameof(unitConversionService));
            // The logger is wrapped with this class as its context, and a null logger is rejected
            // like the other dependencies.
            this.logger                 = logger?.ForContextEx<SystemSelectorProjectAdapter>()  ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// The adapter disposes the injected parameter service, so that service must not be used
        /// after this adapter is disposed.
        /// </summary>
        public void Dispose()
        {
            (parameterService as IDisposable)?.Dispose();
        }

        public async Task AddToProjectAsync(Web.Data.ISystemModelData data, CancellationToken cancellationToken)
        {
            logger.Information(b => b.Append("Adding system to project - Name: {SystemName}", data.Name)
                                     .AppendIf(!data.SystemId.IsNullOrWhiteSpaceOrNA(), ", Id: {SystemId}", data.SystemId)
                                     .AppendIf(!data.FramingSystemId.IsNullOrWhiteSpaceOrNA(), ", Framing System Id: {FramingSystemId}", data.FramingSystemId));

            // Only walls and ceilings are handled. Any other system type throws before anything is
            // written, and the closing log line runs only when the type was added.
            if (data.Type == Web.Data.SystemType.Wall)
            {
                await CreateWallTypeAsync(data, cancellationToken);
            }
            else if (data.Type == Web.Data.SystemType.Ceiling)
            {
                await CreateCeilingTypeAsync(data, cancellationToken);
            }
            else
            {
                throw new NotImplementedException();
            }

            logger.Information(b => b.Append("System added to project - Name: {SystemName}", data.Name)
                                     .AppendIf(!data.SystemId.IsNullOrWhiteSpaceOrNA(), ", Id: {SystemId}", data.SystemId)
                                     .AppendIf(!data.FramingSystemId.IsNullOrWhiteSpaceOrNA(), ", Framing System Id: {FramingSystemId}", data.FramingSystemId));
        }

        private async Task CreateWallTypeAsync(Web.Data.ISystemModelData data, CancellationToken cancellationToken)
        {
            // All changes for one system, including the awaited material loads, happen inside this
            // single transaction, so a failure at any step undoes the whole system.
            using (var transaction = new Transaction(document))
            {
                transaction.Start("Fentedor - Create System " + data.Name);

                try
                {
                    // A type whose name matches the system name is updated in place; otherwise the
                    // base type is duplicated under that name.
                    var wallType = GetWallType(data.Name) ?? CreateWallType(data.Name);

                    // These built-in values are set only for walls. throwIfMissing: false skips
                    // any parameter the type does not have.
                    wallType.SetParameter(BuiltInParameter.FIRE_RATING,                 data.FireRating, throwIfMissing: false);
                    wallType.SetParameter(BuiltInParameter.FUNCTION_PARAM,              0,               throwIfMissing: false);
                    wallType.SetParameter(BuiltInParameter.WRAPPING_AT_INSERTS_PARAM,   0,               throwIfMissing: false);
                    wallType.SetParameter(BuiltInParameter.STRUCTURAL_ANALYTICAL_MODEL, 0,               throwIfMissing: false);

                    await CreateTypeAsync(data, wallType, cancellationToken);

                    transaction.Commit();

                    wallTypes.Add(wallType);
                }
                catch (Exception)
                {
                    // Rolling back can undo materials that were loaded and cached during this
                    // call, so the cache is cleared before rethrowing.
                    transaction.RollBack();
                    materials = null;
                    throw;
                }
            }
        }

        private WallType CreateWallType(string name)
        {
            var baseWallType = GetBaseWallType();

            logger.Information("Duplicating Wall Type - Id: {WallTypeId}, Name: {WallTypeName}, New Name: {NewWallTypeName}", baseWallType.Id.IntegerValue, baseWallType.Name, name);

            return (WallType) baseWallType.Duplicate(name);
        }

        private WallType GetBaseWallType()
        {
            if (baseWallType == null)
            {
                // Only Basic walls are candidates, so curtain and stacked wall types are never
                // duplicated. The document's first Basic wall type is used.
                baseWallType = GetWallTypes().FirstOrDefault(x => x.Kind == WallKind.Basic);

                if (baseWallType == null)
                {
                    throw new InvalidOperationException("Unable to find a Basic Wall Type to duplicate.");
                }
            }

            return baseWallType;
        }

        /// <summary>
        /// Yields lazily: wall type names first, then ceiling type names, from the cached lists.
        /// Types created by this adapter show up here once they have been appended to those lists.
        /// </summary>
        public IEnumerable<string> GetSystemTypeNames()
        {
            foreach (var wallType in this.GetWallTypes())
            {
                yield return wallType.Name;
            }

            foreach (var ceilingType in this.GetCeilingTypes())
            {
                yield return ceilingType.Name;
            }
        }

        [CanBeNull]
        private WallType GetWallType(string name)
        {
            return this.GetWallTypes().FirstOrDefault(x => x.Name == name);
        }

        private List<WallType> GetWallTypes()
        {
            if (this.wallTypes == null)
            {
                // The list is read once; later changes to the document are only seen through the
                // appends made after a commit.
                this.wallTypes = this.document.Filter<WallType>();
            }

            return this.wallTypes;
        }

        private async Task CreateCeilingTypeAsync(Web.Data.ISystemModelData data, CancellationToken cancellationToken)
        {
            using (var transaction = new Transaction(document))
            {
                transaction.Start("Fentedor - Create System " + data.Name);

                try
                {
                    var ceilingType = GetCeilingType(data.Name) ?? CreateCeilingType(data.Name);

                    await CreateTypeAsync(data, ceilingType, cancellationToken);

                    transaction.Commit();

                    ceilingTypes.Add(ceilingType);
                }
                catch (Exception)
                {
                    transaction.RollBack();
                    materials = null;
                    throw;
                }
            }
        }

        private CeilingType CreateCeilingType(string name)
        {
            var baseCeilingType = GetBaseCeilingType();

            logger.Information("Duplicating Ceiling Type - Id: {CeilingTypeId}, Name: {CeilingTypeName}, New Name: {NewCeilingTypeName}", baseCeilingType.Id.IntegerValue, baseCeilingType.Name, name);

            return (CeilingType) baseCeilingType.Duplicate(name);
        }

        private CeilingType GetBaseCeilingType()
        {
            if (baseCeilingType == null)
            {
                // Any type from the filtered ceiling list can serve as the base, so the first one
                // is taken.
                baseCeilingType = GetCeilingTypes().FirstOrDefault();

                if (baseCeilingType == null)
                {
                    throw new InvalidOperationException("Unable to find a Ceiling Type to duplicate.");
                }
            }

            return baseCeilingType;
        }
        [CanBeNull]
        private CeilingType GetCeilingType(string name)
        {
            return GetCeilingTypes().FirstOrDefault(x => x.Name == name);
        }

        private List<CeilingType> GetCeilingTypes()
        {
            if (ceilingTypes == null)
            {
                // Only ceiling types whose family name parameter equals "Compound Ceiling" are
                // collected, so the base type and the name lookups both come from that family.
                ceilingTypes = document.Filter<CeilingType>(BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM, "Compound Ceiling");
            }

            return ceilingTypes;
        }

        [ItemNotNull]
        private async Task<CompoundStructureLayer> CreateLayerAsync(Web.Data.ILayerModelData data, CancellationToken cancellationToken)
        {
            var layer = new CompoundStructureLayer
            {
                Function            = data.Function.ToMaterialFunctionAssignment(),
                DeckEmbeddingType   = StructDeckEmbeddingType.Invalid,
                LayerCapFlag        = false,
            };

            // A thickness of zero or less leaves the layer's default width in place. For example,
            // 12.5 mm becomes about 0.041 ft.
            if (data.Thickness > 0)
            {
                // The inputted value is re-expressed but always in decimal feet
                layer.Width = unitConversionService.MillimetresToRevitInternalUnits(data.Thickness);
            }
            

            // Each layer resolves its material separately. Materials are cached by name, so layers
            // that repeat a material name reuse the first lookup or load.
            var material = await GetMaterialAsync(data.Material, data.MaterialFamily, data.ModifiedDate, cancellationToken);
            layer.MaterialId = material.Id;

            return layer;
        }

        [ItemNotNull]
        private async Task<Autodesk.Revit.DB.Material> GetMaterialAsync(string name, string familyName, string modifiedDate, CancellationToken cancellationToken)
        {
            await Task.Delay(1000, cancellationToken);

            if (this.materials == null)
            {
                // ToDictionary throws if two materials in the document share a name.
                this.materials = this.document.Filter<Autodesk.Revit.DB.Material>().ToDictionary(x => x.Name);
            }

            if (this.materials.TryGetValue(name, out var material))
            {
                return material;
            }

            // When the material is not in the project, its family file is downloaded and loaded.
            // The family is deleted right away, and the material is then looked up as a separate
            // element in the document.
            var fileInfo = await this.client.GetMaterialFileAsync(familyName, modifiedDate, cancellationToken);

            this.logger.Information("Loading Material {MaterialName} from file {FileName}", name, fileInfo.FullName);

            if (!this.document.LoadFamily(fileInfo.FullName, out var family))
            {
                throw new OperationFailedException("Failed to load Material \"" + name + "\" into project");
            }

            this.logger.Debug("Deleting Family - Id: {FamilyId}", family.Id);
            this.document.Delete(family.Id);

            this.logger.Information("Material Family loaded");


            // Lookups are case-insensitive and fall back in order: the requested name, the family
            // name, then the family name with hyphens turned into spaces, so "Acme-Board" is also
            // tried as "Acme Board".
            material = this.document.GetElementByName<Autodesk.Revit.DB.Material>(name, StringComparison.InvariantCultureIgnoreCase)
                    ?? this.document.GetElementByName<Autodesk.Revit.DB.Material>(familyName, StringComparison.InvariantCultureIgnoreCase)
                    ?? this.document.GetElementByName<Autodesk.Revit.DB.Material>(familyName.Replace('-', ' '), StringComparison.InvariantCultureIgnoreCase);

            if (material == null)
            {
                throw new MaterialNotFoundException("Material \"" + familyName + "\" not found");
            }

            // The material is cached under the requested name, even when it was found through the
            // family name, so the next layer asking for that name hits the cache.
            this.materials.Add(name, material);

            return material;
        }

        [CanBeNull]
        private Parameter GetParameter<T>(T element, ParameterInfo parameterInfo, bool addIfMissing)
            where T : Element
        {
            // The shared parameter is looked up by its Guid. When it is missing, a binding is
            // created for the element's category, but only when the caller asks for it, and then
            // the lookup is repeated.
            var param = element.GetParameter(parameterInfo.Guid, false);

            if (param == null && addIfMissing)
            {
                this.logger.Information("Creating Parameter Binding - Parameter Id: {ParameterId}, Name: {ParameterName}", parameterInfo.Guid, parameterInfo.Name);

                this.parameterService.CreateParameterBinding(parameterInfo, element.Category);

                this.logger.Information("Parameter Binding created, retrieving");

                param = element.GetParameter(parameterInfo.Guid, true);

                this.logger.Information("Parameter retrieved - Id: {ParameterId}", param?.Id.IntegerValue);
            }

            return param;
        }

        private void SetParameter<T>(T element, ParameterInfo parameterInfo, double? value, Func<double, double> converter = null)
            where T : Element
        {
            // A project binding is created only when there is a value to write. A null value
            // writes nothing and leaves any existing value unchanged.
            var set = value.HasValue;
            var param = this.GetParameter(element, parameterInfo, set);

            if (param != null && value.HasValue)
            {
                var internalValue = converter != null ? converter(value.Value) : value.Value;

                param.Set(internalValue);
            }
        }

        private void SetParameter<T>(T element, ParameterInfo parameterInfo, string value)
            where T : Element
        {
            // A blank string never creates a binding, but if the parameter already exists, the
            // blank value is still written to it and replaces the previous value.
            var set = !value.IsNullOrWhiteSpace();
            var param = this.GetParameter(element, parameterInfo, set);

            param?.Set(value);
        }

        private async Task CreateTypeAsync<T>(Web.Data.ISystemModelData data, T type, CancellationToken cancellationToken)
            where T : HostObjAttributes
        {
            // Missing built-in parameters are skipped. Type comments are always set to null.
            type.SetParameter(BuiltInParameter.ALL_MODEL_MODEL,             data.Model,             throwIfMissing: false);
            type.SetParameter(BuiltInParameter.ALL_MODEL_MANUFACTURER,      data.Manufacturer,      throwIfMissing: false);
            type.SetParameter(BuiltInParameter.ALL_MODEL_URL,               data.Url,               throwIfMissing: false);
            type.SetParameter(BuiltInParameter.ALL_MODEL_DESCRIPTION,       data.Description,       throwIfMissing: false);
            type.SetParameter(BuiltInParameter.ALL_MODEL_TYPE_COMMENTS,     null,                   throwIfMissing: false);
            type.SetParameter(BuiltInParameter.UNIFORMAT_CODE,              data.AssemblyCode,      throwIfMissing: false);


            // Shared parameter definitions are indexed by Guid; duplicate Guids make ToDictionary
            // throw. A parameter the service does not know is skipped through the null-conditional
            // Invoke.
            var allParameters = this.parameterInfoService.GetParameters().ToDictionary(x => x.Guid);

            allParameters.GetValueOrDefault(ParameterIds.FireRating)    ?.Invoke(x => this.SetParameter(type, x, data.FireRating));
            allParameters.GetValueOrDefault(ParameterIds.CreatedBy)     ?.Invoke(x => this.SetParameter(type, x, "Northwind Studio"));
            allParameters.GetValueOrDefault(ParameterIds.CreatedByUrl)  ?.Invoke(x => this.SetParameter(type, x, "http://www.northwind-studio.example"));
            allParameters.GetValueOrDefault(ParameterIds.AcousticRating)?.Invoke(x => this.SetParameter(type, x, data.AcousticRating));
            // The maximum height arrives in millimetres and is converted with the same conversion
            // used for layer thickness.
            allParameters.GetValueOrDefault(ParameterIds.MaxWallHeight) ?.Invoke(x => this.SetParameter(type, x, data.MaxHeight, v => this.unitConversionService.MillimetresToRevitInternalUnits(v)));


            // Materialised once because the layer list is walked several times below, both for
            // building layers and for counting them.
            var layers = data.Layers.ToArray();

            var compoundLayers = new List<CompoundStructureLayer>();

            // Layers are built one after another, so their order matches the data and the shell
            // and structural indexes below line up with it.
            foreach (var dataLayer in layers)
            {
                var layer = await this.CreateLayerAsync(dataLayer, cancellationToken);

                compoundLayers.Add(layer);
            }


            var structure = type.GetCompoundStructure();

            // Replaces every layer the existing structure had.
            structure.SetLayers(compoundLayers);


            // The exterior shell is the run of non-core layers from the start, and the interior
            // shell is the run from the end. For layers [A, B(core), C(core), D], each shell gets
            // 1.
            var upper = layers.TakeWhile(x => !x.IsCore).Count();
            structure.SetNumberOfShellLayers(ShellLayerType.Exterior, upper);

            var lower = layers.Reverse().TakeWhile(x => !x.IsCore).Count();
            structure.SetNumberOfShellLayers(ShellLayerType.Interior, lower);


            // When several layers are structural, the last one in data order is chosen, and its
            // position becomes the structural material index.
            var structural = layers.Reverse().FirstOrDefault(x => x.IsStructural);

            if (structural != null)
            {
                var layerNumber = layers.ToList().IndexOf(structural);
                structure.StructuralMaterialIndex = layerNumber;
            }


            // The structure is validated before being assigned, so an invalid layer setup throws
            // and rolls back the caller's transaction without changing the type.
            if (!structure.IsValid(document, out var errors, out var sizeMap))
            {
                // Something wrong with the specified list of layers.
                // Report or resolve the problem.
                throw new InvalidStructureException(errors, sizeMap);
            }

            type.SetCompoundStructure(structure);
        }
    }
}
