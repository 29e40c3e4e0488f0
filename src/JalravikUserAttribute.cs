/*
 * User account row tagged with the user_token_coins table, holding id, contact, profile and
 * password columns as strings; Login counts matching rows.
 */
using UnityEngine;
using System.Collections.Generic;

[DBTableAttr("user_token_coins")]
public class JalravikUserAttribute : DbObjectBase<JalravikUserAttribute>
{
    [DBFieldAttr("id")]
    public int id;

    [DBFieldAttr("jalravik_id")]
    public string jalravikId;

    [DBFieldAttr("user_eamil")]
    public string  userEmail;

    [DBFieldAttr("user_nick")]
    public string userNick;

    [DBFieldAttr("user_birth")]
    public string userBirth;

    [DBFieldAttr("user_address")]
    public string userAddress;

    [DBFieldAttr("user_phone")]
    public string userPhone;

    [DBFieldAttr("user_gender")]
    public string userGender;

    [DBFieldAttr("user_pwd")]
    public string userPwd;

    public JalravikUserAttribute()
    {

    }

    /// <summary>
    /// Both id and pwd must match the stored columns exactly as passed; the result is true only for
    /// exactly one matching row, so no match, a null result or duplicate accounts all give false.
    /// </summary>
    public static bool Login(string id, string pwd)
    {
        List<JalravikUserAttribute> results;
        List<TripleItem> filterContent = new List<TripleItem>();
        filterContent.Add(new TripleItem("jalravik_id", "=", id));
        filterContent.Add(new TripleItem("user_pwd", "=", pwd));

        results = get_ClassWithSelectCondition(filterContent, null, false);
        if (results != null && results.Count == 1)
        {
           
            return true;
        }
        
        return false;
    }
}
