// 魔瓶等级上限增加X级: the bottle's level cap rises by X, as CureDebuffAffix raises it
public class MagicBltAffix : CureDebuffAffix
{
}
