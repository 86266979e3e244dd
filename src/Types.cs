/*
 * Declares two enums: Type with five values and PType with three.
 */
using System;

namespace Ralbeto
{
	public enum Type { Health, Collectible, Speedboost, ProjectileSpawn, Freeze };
	public enum PType { Projectile, Static, Rotating };
}
