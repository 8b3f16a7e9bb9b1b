/*
 * Defines the shared base of the config records and five of its subtypes. ConfigBaseItem carries
 * only _id as field 1, and its ProtoInclude list lets protobuf-net write and read a ConfigBaseItem
 * reference as the registered concrete subtype, nesting the subtype's own fields in a sub-message.
 * Because of that nesting, each subclass numbers its members from 2 without clashing with the base
 * field. The subclasses here hold per-level stage values (hp, atk, exp), hero difficulty rounds
 * with monster and line-up strings, fight hero stats, and hero and monster model ids.
 */
using System;
using ProtoBuf;

[ProtoContract]
[ProtoInclude(102, typeof(MonsterModelConfig))]
[ProtoInclude(103, typeof(JinjidiaosiConfig))]
[ProtoInclude(104, typeof(AchievementConfig))]
[ProtoInclude(105, typeof(AdModelConfig))]
[ProtoInclude(106, typeof(StageDifficultyConfig))]
[ProtoInclude(107, typeof(HeroDifficultyConfig))]
[ProtoInclude(108, typeof(FightHeroConfig))]
[ProtoInclude(109, typeof(HeroModelConfig))]
public class ConfigBaseItem
{
    [ProtoMember(1)]
    public string _id
    {
        get;
        set;
    }
}


[ProtoContract]
public class StageDifficultyConfig : ConfigBaseItem
{
    [ProtoMember(2)]
    public int level { get; set; }   

    [ProtoMember(3)]
    public int hp { get; set; }

    [ProtoMember(4)]
    public int atk { get; set; }

    [ProtoMember(5)]
    public int exp { get; set; }
}

[ProtoContract]
public class HeroDifficultyConfig : ConfigBaseItem
{
    [ProtoMember(2)]
    public string name { get; set; }

    [ProtoMember(3)]
    public int Round { get; set; }

    /// <summary>
    /// Tags 4–11 hold four FightMonsterN_t and LineUpN_t string pairs, ordered by N.
    /// </summary>
    [ProtoMember(4)]
    public string FightMonster1_t { get; set; }

    [ProtoMember(5)]
    public string LineUp1_t { get; set; }

    [ProtoMember(6)]
    public string FightMonster2_t { get; set; }

    [ProtoMember(7)]
    public string LineUp2_t { get; set; }

    [ProtoMember(8)]
    public string FightMonster3_t { get; set; }

    [ProtoMember(9)]
    public string LineUp3_t { get; set; }

    [ProtoMember(10)]
    public string FightMonster4_t { get; set; }

    [ProtoMember(11)]
    public string LineUp4_t { get; set; }

    [ProtoMember(12)]
    public int Level { get; set; }

    [ProtoMember(13)]
    public string Partners_t { get; set; }

    [ProtoMember(14)]
    public string Partners2_t { get; set; }
    
}

/// <summary>
/// Has the same four fields and tags as HeroModelConfig; on the wire the two differ only by include
/// tags 102 and 109.
/// </summary>
[ProtoContract]
public class MonsterModelConfig : ConfigBaseItem
{
    [ProtoMember(2)]
    public string name_s { get; set; }

    [ProtoMember(3)]
    public int modeId_n { get; set; }

    [ProtoMember(4)]
    public int icon_n { get; set; }

    [ProtoMember(5)]
    public int scale_n { get; set; }

 
}

[ProtoContract]
public class FightHeroConfig : ConfigBaseItem
{
    [ProtoMember(2)]
    public string Name_s { get; set; }

    [ProtoMember(3)]
    public int Level { get; set; }
    
    [ProtoMember(4)]
    public int Professional { get; set; }
    
    [ProtoMember(5)]
    public int Type { get; set; }
    
    [ProtoMember(6)]
    public string Skill_t { get; set; }

    [ProtoMember(7)]
    public int Buff_t { get; set; }

    [ProtoMember(8)]
    public int Attack { get; set; }
    
    [ProtoMember(9)]
    public int Critical { get; set; }

    [ProtoMember(10)]
    public float AttackRate { get; set; }
    
    [ProtoMember(11)]
    public int Dodge { get; set; }   

    [ProtoMember(12)]
    public int Def { get; set; }

    [ProtoMember(13)]
    public int MaxHp { get; set; }

    [ProtoMember(14)]
    public int RecoveryRate { get; set; }




}

[ProtoContract]
public class HeroModelConfig : ConfigBaseItem
{
    [ProtoMember(2)]
    public string name_s { get; set; }

    [ProtoMember(3)]
    public int modeId_n { get; set; }

    [ProtoMember(4)]
    public int icon_n { get; set; }

    [ProtoMember(5)]
    public int scale_n { get; set; }
}
