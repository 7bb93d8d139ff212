namespace MidaRel.BanTranslator.Model
{
    /// <summary>
    /// A drawing entity with its kind and bounding rectangle.
    /// </summary>
    interface IGeometry
    {
        GeometryTypeFlags GeoType { get; }
        Rectangle Extent { get; }
    }
}
