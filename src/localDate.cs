/*
 * Builds 31 sample Role objects at Start and places them into Global. Roles 1 to 10 go into
 * TenRoles keyed by id, roles 11 to 20 and 22 to 31 go into returnRoles keyed by ranking, and role
 * 21 becomes CurrentRole. Roles 22 to 27 and 30 to 31 are also added by id to CurrentRole's
 * challenge lists, which works because role 21 is assigned before the loop reaches them.
 */
using UnityEngine;
using System.Collections.Generic;

public class localDate : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        localDatesTenRoles();
    }

    void localDatesTenRoles()
    {
		int score = 200000;
		int money = 4000;
        for (int i = 1; i <= 31; i++)
        {
            Role role = new Role();

            // Ids are padded to two digits: 7 becomes "07", while 12 stays "12".
            string id = string.Format("{0}", i);
            if (i <= 9)
                id = "0" + id;
            role._id = id;
            role.name = id + "-RoleName";
            role.owner = id + "-owner";
            role.cards = id + "-cards";
            // Score drops 2000 and money 100 per role, so role 21 gets 160000 and 2000, and role
            // 31 gets 140000 and 1000.
            role.Score = score;
			score-=2000;
            role.money = money;
			money-=100;
			
            role.serverId = "1";
            role.Entitys = new Dictionary<string, string>();
            // The ranking equals the loop index, which is also the returnRoles key.
            role.rankings = i;
            role.maxGold = "0";
            role.maxMeter = "0";
            role.maxScore = "0";
            role.maxAction = "0";
            role.challengeTime = 5;
            role.ChallengeList = new Dictionary<string, string>();

            /// <summary>
            /// key:好友申请列表id号，_id:好友角色id
            /// </summary>
            role.WaitForAcceptChallenge = new Dictionary<string, string>();

            /// <summary>
            /// key:好友列表id号，_id:好友角色id
            /// </summary>
            role.AcceptedChallengeList = new Dictionary<string, string>();

            /// <summary>
            /// key:关卡的id，ChallengeOp 对应关卡的数据
            /// </summary>
            role.CompleteChallengeList = new Dictionary<string, ChallengeOp>();


            role.achievements = new Dictionary<string, string>();

            ///假数据
            if (i <= 10)
                Global.TenRoles.Add(role._id, role);

            if (i > 10 && i <= 20)
            {
                Global.returnRoles.Add(role.rankings, role);
            }

            if (i == 21)
            {
                //这个是当前的用户
                Global.CurrentRole = role;
            }

            if (i > 21 && i <= 31)
            {
                Global.returnRoles.Add(role.rankings, role);

                if (i >= 22 && i <= 24)
                {
                    //有人向我发起挑战 
                    Global.CurrentRole.ChallengeList.Add(Global.CurrentRole.ChallengeList.Count.ToString(), role._id);

                }

                // Roles 25 to 27 are keyed the same way, from "0" to "2".
                if (i >= 25 && i <= 27)
                {
                    //我向其他人发出了挑战
                    Global.CurrentRole.WaitForAcceptChallenge.Add(Global.CurrentRole.WaitForAcceptChallenge.Count.ToString(), role._id);
                }
                //有人比我的得分高
                if (i >= 28 && i <= 29) {
                    Dictionary<int, int> challengeData = new Dictionary<int, int>();
                    challengeData.Add(200 + i, 300 + i);
                    challengeData.Add(300 + i, 400 + i);
                    challengeData.Add(400 + i, 500 + i);
                }
                //我比别人的得分高
				if(i>=30 && i<=31)
					Global.CurrentRole.AcceptedChallengeList.Add(Global.CurrentRole.AcceptedChallengeList.Count.ToString(), role._id);

            }

        }


        if (Global.CurrentRole != null)
        {
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

}
