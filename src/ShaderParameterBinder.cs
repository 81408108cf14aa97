/*
 * Sets one named property on this object's mesh material, casting the assigned value to the kind
 * chosen in type.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class ShaderParameterBinder : MonoBehaviour {

    public string Name;
    public Type type;

    public enum Type
    {
        Float,
        Int,
        Vector4,
        Color
    }


    /// <summary>
    /// Write-only. Unboxing must match exactly, so a boxed int sent to a Float binder throws
    /// InvalidCastException.
    /// </summary>
    public object Value
    {
        set
        {
            switch(type)
            {
                case Type.Vector4:
                    GetComponent<MeshRenderer>().material.SetVector(Name, (Vector4)value);
                    break;
                case Type.Color:
                    GetComponent<MeshRenderer>().material.SetColor(Name, (Color)value);
                    break;
                case Type.Float:
                    GetComponent<MeshRenderer>().material.SetFloat(Name, (float)value);
                    break;
                // Int lands here, as does any enum value not listed above.
                default:
                    GetComponent<MeshRenderer>().material.SetInt(Name, (int)value);
                    break;
            }
        }
    }
}
