/*
 * Serializable, clonable record of a secret mission, holding its type, completion rate, and name
 * and description in two languages with placeholder defaults.
 */
using System;

[Serializable]
public class SecretMissionAttribute : Clonable
{
    // ID
    public int id;
    // 用户的SceneID
    public int userSecretId;
    // 类型

    public SecretMissionType type;
    // 完成度
    public float completeRate;
    // 名称
    public string name = "secret mission";
    // 名称英文
    public string nameEn = "secret mission";

    // 说明
    public string detail = "secret";
    // 说明英文
    public string detailEn = "secret";
}
