/*
 * Accessor kinds counted by PropertiesTypeViewModel, with Unknown set to -1.
 */
namespace Diagnosis.Model
{
    /// <summary>
    /// 属性类型枚举
    /// </summary>
    public enum PropertyType :int
    {
        Unknown=-1,
        Top=1,
        Property=2,
        Index=3,
        Dynamic=4,
        Expando=5,
        Array=6
    }
}
