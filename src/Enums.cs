/// <summary>
/// The twelve lane positions around the tunnel, three on each side; none is no position.
/// </summary>
public enum enumPos { none, Bottom, BottomLeft, BottomRight, Left, LeftLeft, LeftRigt, Top, TopLeft, TopRight, Right, RightLeft, RigitRight }

public enum enumInputAction { none, left, rihgt, jump }

public enum enumInputType { KeyBoard }

public enum enumSpeedType { normal, Fast, VeryFast, Slow, Undestructable }

public enum enumItemType { Coin, Enemies, SpacailItems, Damon }

/// <summary>
/// Sword comes first, so it is the starting weapon.
/// </summary>
public enum enumWeaponType { Sword, Gun, FlameThrow }

public enum enumSpawnFrequent { veryRare, Rare, Normal, Often, VeryOften }

public enum enumAnimationType { Idle, Jump, JumpContinues, Fly, Die, Run, Turn,Win,Falling   }
