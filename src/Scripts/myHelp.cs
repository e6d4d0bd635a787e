/*
 * Static helpers for the menu and test screens: creating or cloning objects under a parent with a
 * reset local transform, loading UI prefabs from Resources, splitting strings on underscores, and
 * an angle between two objects.
 */
using UnityEngine;

public class myHelp : MonoBehaviour {
    /// <summary>
    /// 克隆并设置父物体
    /// </summary>
    public  static GameObject CloneAndSetParent( GameObject CloneTarget,GameObject parent, Vector3 position, Quaternion Q, Vector3 scale)
    {
        GameObject obj = Object.Instantiate(CloneTarget, position, Q);
        obj.transform.parent = parent.transform;
        // Assigning transform.parent keeps the world pose from Instantiate, so the values are
        // applied again here as local ones.
        obj.transform.localPosition = position;
        obj.transform.localRotation = Q;
        obj.transform.localScale = scale;
        return obj;
    }

    public static GameObject CloneAndSetParent(GameObject CloneTarget, GameObject parent,out GameObject obj)
    {
        obj = Object.Instantiate(CloneTarget);
        obj.transform.parent = parent.transform;
        obj.transform.localPosition = new Vector3(0, 0, 0);
        obj.transform.localRotation = new Quaternion(0, 0, 0, 0);
        obj.transform.localScale =new Vector3(1, 1, 1);
        return obj;
    }

    /// <summary>
    /// 分割字符串 X包含的分割符号 Y 分割后字符的长度 Z第几位
    /// </summary>
    public static string SplitString(string x,int y,int z)
    {
        // For "a_b_c" and z = 1 it returns "b". A z past the last piece throws
        // IndexOutOfRangeException.
        string[] re = x.Split('_');//行   行个数  每一行一个类型  
        return re[z];
    }

    //a的朝向对 b的角度
    //输出 弧度
    public static float angleAB(GameObject A, GameObject B)
    {
        //从Z的正坐标开始顺时针旋转

        //B.z-A.z /sqrt((A.x-B.x)平方+(A.y-B.y)平方+(A.z-B.z)平方 )
        float a = (B.transform.position.z-A.transform.position.z)/Vector3.Distance(B.transform.position,A.transform.position);
        // a is the cosine between the A-to-B direction and +Z. Acos gives 0 to π, and a smaller
        // B.x maps that into π to 2π. B one unit along -X gives 3π/2, and equal positions give
        // NaN.
        float cal=0;
        if (B.transform.position.x<A.transform.position.x)
        {
            cal = 2 * Mathf.PI - Mathf.Acos(a);
        }
        else
        {
            cal=Mathf.Acos(a);
        }
        return cal;
    }

    public static GameObject createGameObject(string name,GameObject par)
    {
        GameObject obj = new GameObject();
        obj.transform.parent = par.transform;
        obj.transform.localPosition = new Vector3(0, 0, 0);
        obj.transform.localRotation = new Quaternion(0, 0, 0, 0);
        obj.transform.localScale = new Vector3(1, 1, 1);
        obj.name = name;
        return obj;
    }

    public static GameObject CreateUI(GameObject parent, string path)
    {
        // SetParent keeps the world position, so local values are reset afterwards. The clone is
        // activated even if the prefab was saved inactive.
        GameObject obj = Instantiate(Resources.Load(path)) as GameObject;
        obj.transform.SetParent(parent.transform);
        obj.transform.localRotation = new Quaternion(0, 0, 0, 0);
        obj.transform.localScale = new Vector3(1, 1, 1);
        obj.transform.localPosition = new Vector3(0, 0, 0);
        obj.SetActive(true);
        return obj;
    }


}
