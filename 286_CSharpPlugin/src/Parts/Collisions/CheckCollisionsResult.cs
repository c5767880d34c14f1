/*
 * Converts a native collision-check result into a managed list of Collision objects.
 */
#nullable enable

using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using CSharpPlugin.ViewerCallback;

namespace CSharpPlugin.Parts.Collisions
{
    public class CheckCollisionsResult
    {
        public List<Collision>? Collisions { get; set; }

        public CheckCollisionsResult(ImportedCheckCollisionsResult importedCheckCollisionsResult)
        {
            Collisions = new List<Collision>(importedCheckCollisionsResult.CollisionsCount);

            for (int i = 0; i < importedCheckCollisionsResult.CollisionsCount; ++i)
            {
                // Collisions points to an array of native pointers; entry i sits i * IntPtr.Size
                // bytes in, for example byte 16 for i = 2 in a 64-bit process, and each entry is
                // marshaled to ImportedCollision.
                Collision collision = new Collision((ImportedCollision)Marshal.PtrToStructure(Marshal.ReadIntPtr(importedCheckCollisionsResult.Collisions, i * IntPtr.Size), typeof(ImportedCollision)));
                Collisions.Add(collision);
            }
        }
    }
}
