/*
 * Sends each request to the game server and drives the loading overlay and the message queue. Each
 * public call starts a coroutine on this component that passes an ExchangeMethod code and a
 * payload to ConvertHelper.Send, and the answer goes to the caller's callback, so requests run
 * only while this component is alive. Several calls read Global.CurrentRole or Global.myUser,
 * which must already be set. CreateLoading and DeleteLoading share the loading field, and Update
 * drains WindowConstans.windowList into the scene's WindowPanelScript.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Every call to the game server: each starts ConvertHelper.Send with its ExchangeMethod code and hands
/// the answer to the caller's callback. Also the loading overlay and the message box queue.
/// </summary>
public class GlobalMethod : MonoBehaviour
{
    /// <summary>The loading overlay shown by CreateLoading.</summary>
    public GameObject LoadingPrefab;

    /// <summary>
    /// The overlay instance currently shown, or null; only CreateLoading sets it and DeleteLoading
    /// clears it.
    /// </summary>
    GameObject loading;

    public void createCountAuto(string account, Action<User> callback)
    {
        StartCoroutine(ConvertHelper.Send<string, User>(ExchangeMethod.CreateCountAuto, account, callback));
    }

    public void LoadRoleById(string roleId, Action<Role> callback)
    {
        StartCoroutine(ConvertHelper.Send<string, Role>(ExchangeMethod.LoadRoleById, roleId, callback));
    }

    // The new role belongs to the user that is logged in.
    public void createRole(string name, Action<Role> callback)
    {
        Role role = new Role() { name = name, owner = Global.myUser.name };
        StartCoroutine(ConvertHelper.Send<Role, Role>(ExchangeMethod.CreateRole, role, callback));
    }

    public void SaveRole(Role role, Action<string> callback)
    {
        StartCoroutine(ConvertHelper.Send<Role, string>(ExchangeMethod.SaveRoles, role, callback));
    }

    public void SaveUser(User user, Action<string> callback)
    {
        StartCoroutine(ConvertHelper.Send<User, string>(ExchangeMethod.SaveUser, user, callback));
    }

    public void getTenRole(Action<Dictionary<string, Role>> callback)
    {
        // Global.CurrentRole must be set before calling, since its _id is the payload.
        StartCoroutine(ConvertHelper.Send<string, Dictionary<string, Role>>(ExchangeMethod.GetTenRoles, Global.CurrentRole._id, callback));
    }

    public void getChallengeFriends(Action<Dictionary<int, Role>> callback)
    {
        // The payload is the current role's _id, as in getTenRole, but the answer is keyed by int
        // rather than string.
        StartCoroutine(ConvertHelper.Send<string, Dictionary<int, Role>>(ExchangeMethod.GetChallengeFriends, Global.CurrentRole._id, callback));
    }

    public void Challenge(ChallengeOp challengeOp, Action<int> callback)
    {
        StartCoroutine(ConvertHelper.Send<ChallengeOp, int>(ExchangeMethod.Challenge, challengeOp, callback));
    }

    public void AcceptChallenge(ChallengeOp challengeOp, Action<int> callback)
    {
        StartCoroutine(ConvertHelper.Send<ChallengeOp, int>(ExchangeMethod.AcceptChallenge, challengeOp, callback));
    }

    public void RefuseChallenge(string challengeId, Action<int> callback)
    {
        StartCoroutine(ConvertHelper.Send<string, int>(ExchangeMethod.RefuseChallenge, challengeId, callback));
    }

    public void ChallengeResult(ChallengeOp challengeOp, Action<Role> callback)
    {
        StartCoroutine(ConvertHelper.Send<ChallengeOp, Role>(ExchangeMethod.ChallengeResult, challengeOp, callback));
    }

    public void SaveGold(SaveGoldConfig config, Action<Role> callback)
    {
        StartCoroutine(ConvertHelper.Send<SaveGoldConfig, Role>(ExchangeMethod.SaveGold, config, callback));
    }

    public void SaveDiamond(SaveGoldConfig config, Action<Role> callback)
    {
        StartCoroutine(ConvertHelper.Send<SaveGoldConfig, Role>(ExchangeMethod.SaveDiamond, config, callback));
    }

    public void SaveDiamondForTesting(SaveGoldConfig config, Action<Role> callback)
    {
        // Uses the SaveDiamondInt code, not SaveDiamond, with the same config and answer types.
        StartCoroutine(ConvertHelper.Send<SaveGoldConfig, Role>(ExchangeMethod.SaveDiamondInt, config, callback));
    }

    public void DemondToGold(DemondToGoldConfig config, Action<Role> callback)
    {
        StartCoroutine(ConvertHelper.Send<DemondToGoldConfig, Role>(ExchangeMethod.DemondToGold, config, callback));
    }

    // productList: "roleId|diamond|gold", then the gift ids.
    public void CostGift(List<string> productList, Action<Role> callback)
    {
        StartCoroutine(ConvertHelper.Send<List<string>, Role>(ExchangeMethod.CostGift, productList, callback));
    }

    public void SaveFinshCostomConfig(FinshCostomConfig config, Action<Role> callback)
    {
        StartCoroutine(ConvertHelper.Send<FinshCostomConfig, Role>(ExchangeMethod.SaveFinishCustoms, config, callback));
    }

    // Answers the role's new power.
    public void AddPower(AddPowerConfig config, Action<string> callback)
    {
        StartCoroutine(ConvertHelper.Send<AddPowerConfig, string>(ExchangeMethod.Addpower, config, callback));
    }

    public void saveAchievement(AchievementConfig config, Action<string> callback)
    {
        StartCoroutine(ConvertHelper.Send<AchievementConfig, string>(ExchangeMethod.SaveAchievement, config, callback));
    }

    /// <summary>
    /// Records count of the item toward its achievement on the role, as FashionManager does, and saves it.
    /// </summary>
    public void passAchievementConfig(string itemId, int count)
    {
        // The key joins the item id and the count as text, e.g. itemId "run" and count 10 give
        // "run10", so each count of the same item gets its own entry.
        AchievementConfig config = new AchievementConfig()
        {
            _id = itemId + count,
            AchievementId = itemId,
            Number = count,
            RoleId = Global.CurrentRole._id
        };
        // The check keeps a repeated call from throwing on a duplicate dictionary key; the save
        // below is still sent every time.
        if (!Global.CurrentRole.achievements.ContainsKey(config._id))
        {
            Global.CurrentRole.achievements.Add(config._id, config._id);
        }
        saveAchievement(config, null);
    }

    public void CreateLoading(Transform parent)
    {
        // Removing any earlier overlay first means repeated calls never leave an untracked overlay
        // behind.
        DeleteLoading();
        loading = NGUITools.AddChild(parent.gameObject, LoadingPrefab);
    }

    public void DeleteLoading()
    {
        if (loading != null)
        {
            // Destroy takes effect at the end of the frame, but the field is cleared at once, so a
            // CreateLoading right after still starts fresh.
            Destroy(loading);
        }
        loading = null;
    }

    // Shows each queued message code once, one at a time, in the scene's message box.
    void Update()
    {
        // Skipping here avoids the costly FindObjectOfType search on frames with nothing queued.
        if (WindowConstans.windowList.Count == 0) return;
        WindowPanelScript panel = (WindowPanelScript)FindObjectOfType(typeof(WindowPanelScript));
        // When there is no panel in the scene, or its box is still open, the message stays queued
        // for a later frame. At most one message is shown per frame, and only after the previous
        // one is closed.
        if (panel != null && !panel.MessageBoxGameObject.activeSelf)
        {
            panel.setMessage(WindowConstans.windowList[0].ToString());
            // The message is removed only after it has been handed to the panel, so a message is
            // never lost while the box is busy.
            WindowConstans.windowList.RemoveAt(0);
        }
    }
}
