/*
 * ConfigBaseItem subclass that describes a skill: Name_c, TargetType, IsUsed, a float CdTime, an
 * Effects_t string, and NotEffectOnBoss_b held as a string.
 */
using ProtoBuf;

[ProtoContract]
public class SkillInfoConfig : ConfigBaseItem
{
    [ProtoMember(2)]
    public string Name_c { get; set; }
    
    [ProtoMember(3)]
    public int TargetType { get; set; }
    
    [ProtoMember(4)]
    public int IsUsed { get; set; }

    [ProtoMember(5)]
    public float CdTime { get; set; }

    [ProtoMember(6)]
    public string Effects_t { get; set; }

    [ProtoMember(7)]
    //不影响boss则要在ues前面打勾。targetType为4则在IsUsed前面打勾
    public string NotEffectOnBoss_b { get; set; }
}
