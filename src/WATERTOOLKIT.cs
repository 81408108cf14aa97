// Defines the different watertypes avaliable
public enum eWaterShaderType
{
    /// <summary>
    /// Because None is zero, a field of this type left unset reads as None.
    /// </summary>
    None = 0,
    WaterDiffuse = 1,
    WaterHeightmap = 2,
    WaterSimple = 3
};

internal class WaterToolkitHelper
{
}
