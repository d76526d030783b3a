using System;

[Flags]
public enum tk2dTileFlags
{
	None = 0x0,
	/// <summary>
	/// Flags use bits 24 to 26, leaving the low 24 bits free to be OR-ed with them.
	/// </summary>
	FlipX = 0x1000000,
    FlipY = 0x2000000,				//!< FlipY flag
    Rot90 = 0x04000000		//!< Rot90 flag
};
