/*
 * Runtime monster affix that adds a type and a sprite name to AffixBaseAttribute.
 */
using System;

[Serializable]
public class MonsterAffixAttribute : AffixBaseAttribute {
	
	public MonsterAffixType type;
    public string specialSpriteName = string.Empty;
	
	public MonsterAffixAttribute() {
	
	}

    
	
}
