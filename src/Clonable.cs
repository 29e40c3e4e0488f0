/*
 * Deep copy by reflection. Value types and strings are returned as they are, arrays are copied
 * element by element into a new array, and class instances are rebuilt field by field. DeepClone
 * lets subclasses copy themselves through it.
 */
using UnityEngine;
using System;
using System.Reflection;
[System.Serializable]
public class Clonable
{
    public static object DeepCopy(object obj)
    {
        if (obj == null) {
            return null;
        }
        Type type = obj.GetType();
        // 值类型或string类型不明显复制，因为是不可变的。  
        if (type.IsValueType || type == typeof(string)) 
        {  
            return obj;  
        } 
        else if (type.IsArray)  
        {                                 //如果是数组  
            Type elementType = type.GetElementType();  
            Array array = obj as Array;  
            Array arrCopied = Array.CreateInstance(elementType, array.Length);  
            for (int i=0; i < array.Length; i++)  
            {
                arrCopied.SetValue(DeepCopy(array.GetValue(i)), i);  
            }
            return Convert.ChangeType(arrCopied, obj.GetType());  
        } 
        else if (type.IsClass) {  
            // Activator.CreateInstance needs a public parameterless constructor and throws without
            // one.
            object toret = Activator.CreateInstance(obj.GetType());  
            // Private fields declared in base classes are not returned by this GetFields call, so
            // they keep the values the constructor gives them.
            FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | 
                BindingFlags.Instance); 
            foreach (FieldInfo field in fields) {  
                object fieldValue = field.GetValue(obj);  
                // Null fields are skipped, so the copy keeps whatever its constructor set for
                // them.
                if (fieldValue == null) continue;  
                // Fields marked NonSerialized share the original reference instead of being copied
                // deeply.
                if ((field.IsNotSerialized)){
                    field.SetValue(toret, fieldValue);  
                }else {
                    field.SetValue(toret, DeepCopy(fieldValue));
                }
            }  
            return toret;  
        }  
        else  
            throw new ArgumentException("Unknown type"); 
    }

    public virtual object DeepClone()
    {
        return Clonable.DeepCopy(this);
    }

    /// <summary>
    /// The cast throws InvalidCastException if T does not match the copied type.
    /// </summary>
    public virtual T DeepClone<T>()
    {
        return (T)Clonable.DeepCopy(this);
    }
}
