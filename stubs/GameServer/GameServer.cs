// Stand-in for the game server: answers ConvertHelper's exchanges (POST api/user/DataExchange/) from a
// store of users and roles (a role holds its challenges and achievements), and serves GET /load/<file>
// from the load/ folder beside it. Start: dotnet run --project stubs/GameServer -- PORT [SOCKET_PORT [STORE]] (listens
// on 127.0.0.1). With STORE (a file) the store is read from it at the start and written to it after each exchange, so
// the players outlast the server; without it the store is in memory only. It also stands in for the socket server that JFSocket reaches: a TCP port (SOCKET_PORT, else PORT+1)
// that reads NewTest's packet (short, byte, short, int, little-endian) and logs its values.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using ProtoBuf;

public static class GameServer
{
	static Dictionary<string, User> users = new Dictionary<string, User>();
	static Dictionary<string, Role> roles = new Dictionary<string, Role>();
	// The user of the latest CreateCountAuto: the signed-in player, for the calls that do not name one.
	static User session;
	static int lastId;

	public static void Main(string[] args)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
		listener.Start();
		Console.WriteLine("GameServer listening on http://127.0.0.1:" + args[0] + "/");
		int socketPort = args.Length > 1 ? int.Parse(args[1]) : int.Parse(args[0]) + 1;
		System.Threading.Tasks.Task.Run(() => Socket(socketPort));
		string loadDir = Path.Combine(AppContext.BaseDirectory, "load");
		string storeFile = args.Length > 2 ? args[2] : null;
		if (storeFile != null && File.Exists(storeFile))
		{
			Store store = Read<Store>(File.ReadAllBytes(storeFile));
			users = store.users;
			roles = store.roles;
			lastId = store.lastId;
			if (store.session != null)
				users.TryGetValue(store.session, out session);
		}
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			HttpListenerResponse response = context.Response;
			string path = context.Request.Url.AbsolutePath;
			byte[] answer = null;
			try
			{
				if (context.Request.HttpMethod == "POST" && path.TrimEnd('/') == "/api/user/DataExchange")
				{
					string text = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
					ExchangeData data = Read<ExchangeData>(Convert.FromBase64String(text.Trim()));
					byte[] result = Exchange(data.header.method, Convert.FromBase64String(data.body ?? string.Empty));
					if (result != null)
						answer = Encoding.UTF8.GetBytes(Convert.ToBase64String(result));
					if (storeFile != null)
						File.WriteAllBytes(storeFile, Write(new Store() { users = users, roles = roles, session = session == null ? null : session._id, lastId = lastId }));
					Console.WriteLine(data.header.method + (result == null ? ": not handled" : ": answered"));
				}
				else if (context.Request.HttpMethod == "GET" && path.StartsWith("/load/"))
				{
					string file = Path.Combine(loadDir, path.Substring("/load/".Length));
					if (File.Exists(file))
						answer = File.ReadAllBytes(file);
				}
				response.StatusCode = answer == null ? 404 : 200;
			}
			catch (Exception e)
			{
				Console.WriteLine(path + ": " + e.Message);
				response.StatusCode = 400;
				answer = null;
			}
			if (answer != null)
				response.OutputStream.Write(answer, 0, answer.Length);
			response.Close();
		}
	}

	static void Socket(int port)
	{
		System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("GameServer socket on 127.0.0.1:" + port);
		while (true)
			using (System.Net.Sockets.TcpClient client = listener.AcceptTcpClient())
			using (BinaryReader reader = new BinaryReader(client.GetStream()))
				Console.WriteLine("socket: " + reader.ReadInt16() + " " + reader.ReadByte() + " " + reader.ReadInt16() + " " + reader.ReadInt32());
	}

	static T Read<T>(byte[] bytes)
	{
		using (MemoryStream ms = new MemoryStream(bytes))
			return Serializer.Deserialize<T>(ms);
	}

	static byte[] Write<T>(T value)
	{
		using (MemoryStream ms = new MemoryStream())
		{
			if (value != null)
				Serializer.Serialize(ms, value);
			return ms.ToArray();
		}
	}

	// Each answer is in the type that GlobalMethod's caller takes.
	static byte[] Exchange(ExchangeMethod method, byte[] body)
	{
		switch (method)
		{
			case ExchangeMethod.CreateCountAuto: return Write(CreateCountAuto(Read<string>(body)));
			case ExchangeMethod.CreateRole: return Write(CreateRole(Read<Role>(body)));
			case ExchangeMethod.LoadRoleById:
			{
				string id = Read<string>(body);
				return Write(Ranked().FirstOrDefault(r => r._id == id));
			}
			case ExchangeMethod.SaveRoles:
			{
				Role role = Read<Role>(body);
				if (string.IsNullOrEmpty(role._id))
					return Write(string.Empty);
				roles[role._id] = role;
				return Write(role._id);
			}
			case ExchangeMethod.SaveUser:
			{
				User user = Read<User>(body);
				if (string.IsNullOrEmpty(user._id))
					return Write(string.Empty);
				users[user._id] = user;
				if (session != null && session._id == user._id)
					session = user;
				return Write(user._id);
			}
			case ExchangeMethod.GetTenRoles:
				return Write(Ranked().Take(10).ToDictionary(r => r._id, r => r));
			case ExchangeMethod.GetChallengeFriends: return Write(ChallengeFriends(Read<string>(body)));
			case ExchangeMethod.Challenge: return Write(Challenge(Read<ChallengeOp>(body)));
			case ExchangeMethod.AcceptChallenge:
			{
				// Only the challenged player's accept (the op from its list, State 1) accepts; the sender's client
				// also calls it with the op it made (State 0) to start its own race, which leaves the request open.
				ChallengeOp op = Read<ChallengeOp>(body);
				List<ChallengeOp> entries = Entries(op);
				foreach (ChallengeOp entry in entries)
					if (op.State == 1)
						entry.State = 2;
				return Write(entries.Count);
			}
			case ExchangeMethod.RefuseChallenge: return Write(RefuseChallenge(Read<string>(body)));
			case ExchangeMethod.ChallengeResult: return Write(ChallengeResult(Read<ChallengeOp>(body)));
			case ExchangeMethod.Addpower:
			{
				// PowerNum points on the role's power, up to the cap of 15; the answer is the new power (none for
				// a role not in the store).
				AddPowerConfig config = Read<AddPowerConfig>(body);
				Role role = Change(config.RoleID, r => r.power = Math.Min(15, r.power + config.PowerNum));
				return role == null ? null : Write(role.power.ToString());
			}
			case ExchangeMethod.SaveGold:
			{
				SaveGoldConfig config = Read<SaveGoldConfig>(body);
				return Write(Change(config.RoleId, r => { r.money = config.Num; r.starNum = config.starNum; }));
			}
			case ExchangeMethod.SaveDiamond:
			case ExchangeMethod.SaveDiamondInt:
			{
				SaveGoldConfig config = Read<SaveGoldConfig>(body);
				return Write(Change(config.RoleId, r => { r.DiamondNum = config.Num; r.starNum = config.starNum; }));
			}
			case ExchangeMethod.DemondToGold:
			{
				// DemondNum is the diamonds paid, GoldNum the role's new gold.
				DemondToGoldConfig config = Read<DemondToGoldConfig>(body);
				return Write(Change(config.RoleId, r => { r.DiamondNum -= config.DemondNum; r.money = config.GoldNum; }));
			}
			case ExchangeMethod.CostGift:
			{
				// "roleId|diamond|gold", then the ids of the fashions that come with the gift.
				List<string> list = Read<List<string>>(body);
				string[] head = list[0].Split('|');
				return Write(Change(head[0], r =>
				{
					r.DiamondNum += int.Parse(head[1]);
					r.money += int.Parse(head[2]);
					foreach (string id in list.Skip(1))
						r.Entitys[id] = "1";
				}));
			}
			case ExchangeMethod.SaveFinishCustoms:
			{
				FinshCostomConfig c = Read<FinshCostomConfig>(body);
				return Write(Change(c.RoleId, r =>
				{
					r.completeList = c.completeList ?? r.completeList;
					r.money = c.Num;
					r.starNum = c.starNum;
					Achieve(r, c._id, c.Number);
					Achieve(r, c._id2, c.Number2);
					Achieve(r, c._id3, c.Number3);
					Achieve(r, c._id4, c.Number4);
				}));
			}
			case ExchangeMethod.SaveAchievement:
			{
				AchievementConfig config = Read<AchievementConfig>(body);
				Role role = Find(config.RoleId);
				if (role == null)
					return Write(string.Empty);
				Achieve(role, config._id, config.Number);
				return Write(config._id);
			}
		}
		return null;
	}

	static string NewId()
	{
		lastId++;
		return DateTime.UtcNow.ToString("yyMMddHHmmss") + lastId.ToString("D6");
	}

	// The account's user, made on first sight; an empty account gets a new user named after its id.
	static User CreateCountAuto(string account)
	{
		User user = string.IsNullOrEmpty(account) ? null : users.Values.FirstOrDefault(u => u.name == account);
		if (user == null)
		{
			string id = NewId();
			user = new User() { _id = id, name = string.IsNullOrEmpty(account) ? id : account, RoleList = new Dictionary<string, string>() };
			users[id] = user;
		}
		session = user;
		return user;
	}

	// GlobalMethod sends the name and the owner (the user's name; without one, the signed-in user): a new role
	// with the defaults of DataSave.GetRole, in the user's slot "1".
	static Role CreateRole(Role request)
	{
		User user = users.Values.FirstOrDefault(u => u.name == request.owner) ?? session;
		if (user == null)
			return null;
		Role role = new Role()
		{
			_id = NewId(), name = request.name, owner = user.name, cards = "0", Score = 1000,
			money = 5000, rankings = 0, maxScore = "0",
			maxMeter = "0", maxGold = "0", maxAction = "0",
			challengeTime = 0, GetChallengeTime = 0, serverId = "1",
			mixMaxMeter = 0, mixMaxGlod = 0, mixMaxAction = 0, mixTime = 0, power = 15
		};
		roles[role._id] = role;
		if (user.RoleList == null)
			user.RoleList = new Dictionary<string, string>();
		user.RoleList["1"] = role._id;
		return role;
	}

	// A role by its id, or the slot-"1" role of a user by the user's id; with neither, the signed-in player's.
	static Role Find(string id)
	{
		Role role;
		User user;
		if (!string.IsNullOrEmpty(id) && roles.TryGetValue(id, out role))
			return role;
		if (string.IsNullOrEmpty(id) || !users.TryGetValue(id, out user))
			user = session;
		string roleId;
		if (user != null && user.RoleList != null && user.RoleList.TryGetValue("1", out roleId) && roleId != null)
			return roles.TryGetValue(roleId, out role) ? role : null;
		return null;
	}

	// All roles best first by Score (ties in order of creation), each with its place in rankings.
	static List<Role> Ranked()
	{
		List<Role> list = roles.Values.OrderByDescending(r => r.Score).ToList();
		for (int i = 0; i < list.Count; i++)
			list[i].rankings = i + 1;
		return list;
	}

	static Role Change(string roleId, Action<Role> change)
	{
		Role role = Find(roleId);
		if (role != null)
			change(role);
		Ranked();
		return role;
	}

	static void Achieve(Role role, string id, float number)
	{
		if (!string.IsNullOrEmpty(id) && id != "0" && number > 0)
			role.achievements[id] = id;
	}

	// The rivals around the player (ten places either side, the player too), keyed by their place.
	static Dictionary<int, Role> ChallengeFriends(string id)
	{
		List<Role> list = Ranked();
		Role me = Find(id);
		int from = me == null ? 0 : Math.Max(0, me.rankings - 1 - 10);
		return list.Skip(from).Take(21).ToDictionary(r => r.rankings, r => r);
	}

	// A challenge sits in both roles' CompleteChallengeList, each under the other side's id.
	// State: 1 sent, 2 accepted, 3 one side has run, 4 settled.
	static List<ChallengeOp> Entries(ChallengeOp op)
	{
		List<ChallengeOp> entries = new List<ChallengeOp>();
		Role begin = Find(op.BeginId), end = Find(op.EndId);
		ChallengeOp entry;
		if (begin != null && begin.CompleteChallengeList.TryGetValue(op.EndId, out entry))
			entries.Add(entry);
		if (end != null && end.CompleteChallengeList.TryGetValue(op.BeginId, out entry))
			entries.Add(entry);
		return entries;
	}

	static int Challenge(ChallengeOp op)
	{
		Role begin = Find(op.BeginId), end = Find(op.EndId);
		if (begin == null || end == null || begin == end)
			return 0;
		op.State = 1;
		begin.CompleteChallengeList[end._id] = op;
		end.CompleteChallengeList[begin._id] = op;
		return 1;
	}

	// The signed-in player refuses the challenge of the role challengerId: it leaves both lists.
	static int RefuseChallenge(string challengerId)
	{
		Role me = Find(null), challenger = Find(challengerId);
		if (me == null || !me.CompleteChallengeList.Remove(challengerId))
			return 0;
		if (challenger != null)
			challenger.CompleteChallengeList.Remove(me._id);
		return 1;
	}

	// Takes the runs' scores (distance; 0 = not run yet); once both are in, the winner gains and the loser
	// loses Score by their places, as Global.returnScore counts them; a request not yet accepted stays open.
	// Answers the role of mId.
	static Role ChallengeResult(ChallengeOp op)
	{
		List<ChallengeOp> entries = Entries(op);
		if (entries.Count > 0 && entries.Any(e => e.State != 4))
		{
			int beginScore = op.BeginScore != 0 ? op.BeginScore : entries.Max(e => e.BeginScore);
			int endScore = op.EndScore != 0 ? op.EndScore : entries.Max(e => e.EndScore);
			bool settled = beginScore != 0 && endScore != 0;
			foreach (ChallengeOp entry in entries)
			{
				entry.BeginScore = beginScore;
				entry.EndScore = endScore;
				entry.mId = op.mId;
				entry.State = settled ? 4 : entry.State == 1 ? 1 : 3;
			}
			Ranked();
			Role begin = Find(op.BeginId), end = Find(op.EndId);
			if (settled && beginScore != endScore && begin != null && end != null)
			{
				Role winner = beginScore > endScore ? begin : end, loser = winner == begin ? end : begin;
				int winnerPlace = winner.rankings, loserPlace = loser.rankings;
				winner.Score += Points(winnerPlace, loserPlace)[0];
				loser.Score += Points(loserPlace, winnerPlace)[1];
			}
		}
		return Change(op.mId, r => { });
	}

	// { win, lose } for a role at place myPlace against one at otherPlace.
	static int[] Points(int myPlace, int otherPlace)
	{
		int d = myPlace - otherPlace;
		if (d >= 7) return new int[] { 50, -5 };
		if (d >= 1 && d <= 6) return new int[] { 40, -10 };
		if (d <= -1 && d >= -6) return new int[] { 30, -15 };
		if (d <= -7 && d >= -12) return new int[] { 20, -20 };
		return new int[] { 0, 0 };
	}
}

// The store as the STORE file keeps it: the signed-in user by id.
[ProtoContract]
class Store
{
	[ProtoMember(1)] public Dictionary<string, User> users = new Dictionary<string, User>();
	[ProtoMember(2)] public Dictionary<string, Role> roles = new Dictionary<string, Role>();
	[ProtoMember(3)] public string session;
	[ProtoMember(4)] public int lastId;
}
