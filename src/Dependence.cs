/*
 * A persistent holder of a DependAttribute, reached through Instance, which loads the
 * Depend/depend prefab on first use; Awake makes the newest instance the current one.
 */
using UnityEngine;

public class Dependence : MonoBehaviour
{
    public DependAttribute attr = new DependAttribute();

    static Dependence mInstance;

    public static Dependence Instance
    {
        get
        {
            if (mInstance != null)
                return mInstance;

            var res = Resources.Load<GameObject>("Depend/depend");
            var go = Instantiate(res) as GameObject;
            mInstance = go.GetComponent<Dependence>();
            DontDestroyOnLoad(go);

            return mInstance;

        }
    }

    void Awake()
    {
        if (mInstance != null && mInstance != this)
        {
            // Destroy on the component removes only the older Dependence component, not its
            // GameObject.
            Destroy(mInstance);
        }
        mInstance = this;
        DontDestroyOnLoad(mInstance);
    }
}
