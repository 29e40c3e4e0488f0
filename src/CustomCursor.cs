/*
 * Lazily creates one persistent cursor object from a prefab and swaps the system cursor texture
 * when Type changes. Each CustomCursorType maps to one of the assigned textures. On iOS and
 * Android the type is still recorded, but the cursor is left alone.
 */
using System;
using UnityEngine;using Assets.Scripts.Common.Datas;

/*
光标行为：
普通：非戴操作时的状态。
攻击：戴操作时非攻击状态。
攻击中：戴操作时攻击状态。
点击状态：按下鼠标的状态。
锤子状态：道具使用状态
任务鼠标：鼠标悬浮在任务上时的状态。
商店鼠标：鼠标悬浮在商店时的状态
*/

public class CustomCursor : MonoBehaviour
{
    public Texture2D attack;
    public Texture2D attacking;
    public Texture2D normal;
    public Texture2D click;
    public Texture2D hammer;
    public Texture2D task;
    public Texture2D shop;
    public Texture2D magicAttack;

    private CustomCursorType mType = CustomCursorType.eNormal;

	private static CustomCursor mInstance;
	public static CustomCursor Instance
	{
		get
		{
			if (mInstance == null)
			{
			    // The prefab path comes from GameData, and DontDestroyOnLoad keeps the single
			    // instance across scene loads.
			    var prefab = Resources.Load(GameData.GetScriptLocation("custom_cursor")) as GameObject;
                var go = Instantiate(prefab) as GameObject;
                go.name = "custom_cursor";
				DontDestroyOnLoad(go);
				mInstance = go.GetComponent<CustomCursor>();
				mInstance.Type = CustomCursorType.eNormal;	
			}
			return mInstance;
		}
	}

    public CustomCursorType Type
    {
        get 
        {
            return mType;
        }
        set
        {
            // Assigning the current type does nothing, so the cursor is set only on a real change.
            if (mType != value)
            {
                mType = value;
                // Stays null for a type that is not in the switch, which makes Cursor.SetCursor
                // fall back to the system default cursor.
                Texture2D texture = null;
                switch (value)
                {
                    case CustomCursorType.eAttack:
                        texture = attack;
                        break;
                    case CustomCursorType.eAttacking:
                        texture = attacking;
                        break;
                    case CustomCursorType.eNormal:
                        texture = normal;
                        break;
                    case CustomCursorType.eClick:
                        texture = click;
                        break;
                    case CustomCursorType.eHammer:
                        texture = hammer;
                        break;
                    case CustomCursorType.eTask:
                        texture = task;
                        break;
                    case CustomCursorType.eShop:
                        texture = shop;
                        break;
                    case CustomCursorType.eMagicAttack:
                        texture = magicAttack;
                        break;
                }
                if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
                {
					// Vector2.zero makes the texture's top-left corner the click hotspot, and
					// CursorMode.Auto uses a hardware cursor where the platform supports one.
					Cursor.SetCursor(texture, Vector2.zero, CursorMode.Auto);
                }
            }
        }
    }
}
