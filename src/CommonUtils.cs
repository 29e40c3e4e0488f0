/*
 * Static helpers for list merging, random chance rolls, range tests, clamping, reflection-driven
 * field copying and dotted version comparison. The only shared state is the type-name list, which
 * the static constructor fills and IsBaseType reads. CopyFields relies on IsBaseType to decide
 * which fields to descend into. The other methods are independent and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
//公共静态方法
class CommonUtils
{
    //不用拷贝的类型
    protected static List<string> mBaseTypeNames;

    static CommonUtils()
    {
        mBaseTypeNames = new List<string>();
        mBaseTypeNames.Add(typeof(BaseAttribute).Name);
        mBaseTypeNames.Add(typeof(BaseExtAttribute).Name);
    }

    /// <summary>
    /// Appends each source item that target does not yet hold, using IndexOf equality, so a value
    /// repeated inside source is added only once.
    /// </summary>
    public static void AddUnique<T>(List<T> target, List<T> source)
    {
        foreach(T item in source)
        {
            if(target.IndexOf(item) == -1)
            {
                target.Add(item);
            }
        }
    }

    //是否出现此机率
    public static bool IsHit(float chance)
    {
        // A chance of zero returns false without rolling, so a roll of exactly 0 cannot count as a
        // hit.
        if (chance != 0)
        {
            float roll = UnityEngine.Random.Range(0f, 1f);
            // Range with float bounds can return both 0 and 1, so a chance of 1 always hits. With
            // chance 0.3, a roll of 0.25 hits and 0.31 misses, and a negative chance never hits.
            if (roll >= 0 && roll <= chance)
            {
                return true;
            }
        }

        return false;
    }

    //是否在机率区间
    public static bool InRange(float value, float min, float max)
    {
        // The lower bound is exclusive and the upper inclusive: with min 0.3 and max 0.5, 0.3
        // gives false and 0.5 gives true, so adjacent intervals sharing a bound never both match.
        if (value > min && value <= max)
        {
            return true;
        }

        return false;
    }

    //数值不能小于0
    public static void ClampMin(ref int value, int min = 0)
    {
        if (value < min)
        {
            value = min;
        }
    }

    //不能小于0
    public static void ClampMin(ref float value, float min = 0)
    {
        if (value < min)
        {
            value = min;
        }
    }

    //不能大于
    public static void ClampMax(ref int value, int max = 9999)
    {
        // A max of zero or below disables the clamp, so ClampMax(ref v, 0) leaves v unchanged.
        if(max > 0 && value > max)
        {
            value = max;
        }
    }

    //不能大于
    public static void ClampMax(ref float value, float max = 1)
    {
        if (max > 0 && value > max)
        {
            value = max;
        }
    }

    //是否Base类型
    public static bool IsBaseType(Type type)
    {
        // Matches on the short Name only, so a same-named type in another namespace also counts.
        if (mBaseTypeNames.IndexOf(type.Name) != -1)
        {
            return true;
        }

        return false;
    }

    //拷贝对象赋值给另外一个对象所有的属性值
    public static void CopyFields(FieldInfo[] fields, FieldInfo field, object target, object source)
    {
        // There are two modes: a non-empty fields array walks each field, while an empty array
        // copies the single passed-in field from source into target.
        if (fields.Length > 0)
        {
            FieldInfo[] subFields = null;
            foreach(var item in fields)
            {
                subFields = null;
                if (IsBaseType(item.FieldType))
                {
                    //如果是值对象，嵌套进去读属性
                    object value = item.GetValue(target);
                    // The nested object read from target becomes the new target, so its own fields
                    // are written in place.
                    subFields = value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                    if(subFields.Length > 0)
                    {
                        CopyFields(subFields, item, value, source);
                    }
                }
                else
                {
                    //获取当前的对象的变量int, float, string等值类型的属性
                    subFields = item.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
                    // When the reflected array is empty, this call lands in the leaf branch with
                    // item as the field to copy.
                    CopyFields(subFields, item, target, source);
                }
            }
        }
        else if(field != null)
        {
            if(field.Name == "equipList")
            {
                Debug.Log("");
            }
            // The source field is looked up by the same public field name; when that name is
            // missing, the target field stays untouched.
            FieldInfo sourceField = source.GetType().GetField(field.Name);
            if (sourceField != null)
            {
                // Enum-derived fields are assigned directly. Other fields go through
                // Convert.ChangeType into the target field's type, so an int source value becomes
                // a float for a float field.
                if (field.FieldType.BaseType.Name == "Enum") 
                {
                    field.SetValue(target, sourceField.GetValue(source));
                }
                else
                {
                    field.SetValue(target, Convert.ChangeType(sourceField.GetValue(source), field.FieldType));
                }
            }
        }
    }

    //集合不为空
    public static bool IsNotEmpty<T>(List<T> list)
    {
        if (list != null && list.Count > 0)
        {
            return true;
        }

        return false;
    }

    //比较版本号大小
    public static EquationSign CompareVersion(string first, string second)
    {
        string[] firstParts = first.Split('.');
        string[] secondParts = second.Split('.');
        // Missing parts count as zero: "1.2" against "1.2.5" is less, and "1.2" equals "1.2.0".
        for (int i = 0; i < Math.Max(firstParts.Length, secondParts.Length); i++)
        {
            // int.Parse throws on a non-numeric part such as "1.2a". Parts compare as numbers, so
            // "1.10" is greater than "1.9".
            int firstValue = i < firstParts.Length ? int.Parse(firstParts[i]) : 0;
            int secondValue = i < secondParts.Length ? int.Parse(secondParts[i]) : 0;
            if (firstValue > secondValue)
            {
                return EquationSign.eGreatThan;
            }
            else if (firstValue < secondValue)
            {
                return EquationSign.eLessThan;
            }
        }
        return EquationSign.eEqual;
    }
}
