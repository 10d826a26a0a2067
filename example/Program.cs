/*
 * Exercises the protected number and vector types from top-level statements: each is assigned
 * straight from a plain uint or UnityEngine vector, then added, subtracted, incremented, compared
 * and printed.
 */
using System;
using UnityEngine;

// Uses the protected types as a game script would: assigned from plain values, then worked with.
ProtectedUInt score = 40u;
ProtectedVector2 position = new Vector2(2.5f, -4f);
ProtectedVector3 velocity = new Vector3(1f, 2f, 3f);

ProtectedUInt bonus = 2u;
// score runs 40, 42, back to 40, then 41 after ++, so the later comparison with the plain int 41
// prints True.
score = score + bonus;
Console.WriteLine("score + 2 = " + score);
score = score - bonus;
Console.WriteLine("score - 2 = " + score);
score++;
Console.WriteLine("score++ = " + score);
Console.WriteLine("score > bonus: " + (score > bonus));
Console.WriteLine("score == 41: " + (score == 41));

ProtectedVector2 step = new Vector2(0.25f, 8f);
Console.WriteLine("position + (0.25, 8) = " + (position + step).ToString());
Console.WriteLine("position - (0.25, 8) = " + (position - step).ToString());
Console.WriteLine("position == (2.5, -4): " + (position == new Vector2(2.5f, -4f)));

ProtectedVector3 gravity = new Vector3(0f, -9.5f, 0f);
Console.WriteLine("velocity + gravity = " + (velocity + gravity).ToString());
Console.WriteLine("velocity - gravity = " + (velocity - gravity).ToString());
Console.WriteLine("velocity == gravity: " + (velocity == gravity));
