/*
 * Tests RoomData against the layouts.txt that TestBase copies into each test's folder. The first
 * test checks that every layout has tiles, points and health, that each other kind of thing
 * appears in some layout, and that no tile or spinner square overlaps an arrow position or the
 * play center. The other tests check that a spinner's six hazards circle its tile and hurt a
 * touching player, and that switching layouts replaces spinner hazards but keeps projectiles.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Ralbeto;
using Xunit;

public class RoomTests : TestBase
{
    [Fact]
    public void LayoutsFileGivesEveryKindOfThingAndLeavesTheSpawnPointsFree()
    {
        RoomData room = new RoomData();
        Assert.True(room.tilelayouts.Count >= 2);
        Assert.All(room.tilelayouts, layout =>
        {
            Assert.NotEmpty(layout.tilelocations);
            Assert.NotEmpty(layout.pointlocations);
            Assert.NotEmpty(layout.healthlocations);
        });
        Assert.Contains(room.tilelayouts, layout => layout.speedlocations.Count > 0);
        Assert.Contains(room.tilelayouts, layout => layout.projectilelocations.Count > 0);
        Assert.Contains(room.tilelayouts, layout => layout.freezelocations.Count > 0);
        Assert.Contains(room.tilelayouts, layout => layout.spinnerlocations.Count > 0);

        List<Vector2> spawns = Config.arrowpositions.Append(Config.playcenter).ToList();
        foreach (LayoutInfo layout in room.tilelayouts)
            foreach (Vector2 tile in layout.tilelocations.Concat(layout.spinnerlocations))
                foreach (Vector2 spawn in spawns)
                    Assert.False(new Rectangle((int)tile.X - 25, (int)tile.Y - 25, 50, 50).Intersects(new Rectangle((int)spawn.X - 16, (int)spawn.Y - 16, 31, 31)));
    }

    [Fact]
    public void SpinnerTurnsAroundItsTileAndHurtsAPlayerItTouches()
    {
        RoomData room = new RoomData();
        room.started = true;
        Vector2 center = new Vector2(540, 560);
        room.SpawnSpinner(center);
        List<Hazard> parts = room.hazards.ToList();
        Assert.Equal(6, parts.Count);
        List<float> dists = parts.Select(h => Vector2.Distance(center, h.position)).ToList();
        Vector2 start = parts[0].position;

        // Sixty frames of 1/60 s each is one second of play, with no players present.
        for (int i = 0; i < 60; i++)
            room.Update(1f / 60, new List<Player>());

        Assert.Equal(6, room.hazards.Count);
        for (int i = 0; i < 6; i++)
            Assert.Equal(dists[i], Vector2.Distance(center, parts[i].position), 0.5f);
        Assert.True(Vector2.Distance(start, parts[0].position) > 20);

        Player player = new Player(0, null, parts[0].position, new Rectangle(0, 0, 31, 31));
        player.hitbox = new Rectangle((int)parts[0].position.X - 15, (int)parts[0].position.Y - 15, 31, 31);
        player.CheckHazardCollision(ref room.hazards);
        Assert.Equal(4, player.hp);
    }

    [Fact]
    public void LayoutSwitchDropsTheSpinnersButKeepsProjectiles()
    {
        RoomData room = new RoomData();
        room.SpawnSpinner(new Vector2(540, 560));
        bool spawn = true;
        room.SpawnProjectiles(1, Config.playcenter, Color.Pink, ref spawn);
        // The call is expected to clear the flag it receives by reference.
        Assert.False(spawn);

        room.SwitchLayouts();
        Assert.Equal(5, room.hazards.Count(h => h.id == 1));
        // Spinner parts carry negative ids, six per spinner location, so only layout 1's spinners
        // remain after the switch.
        Assert.Equal(6 * room.tilelayouts[1].spinnerlocations.Count, room.hazards.Count(h => h.id < 0));
    }
}
