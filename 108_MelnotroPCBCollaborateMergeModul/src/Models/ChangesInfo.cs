/*
 * Read-only snapshot of one revision history entry: its position, timestamp, author and comment.
 * Equality and hashing ignore Index, so two entries with the same date, author and description are
 * equal even at different positions. A null author or description hashes as zero.
 */
using System;

namespace Melnotro.PCB.CollaborateMerge.Module.Models
{
    public sealed class ChangesInfo(
        int index,
        DateTimeOffset date,
        string author,
        string description)
    {
        public int Index { get; } = index;
        public DateTimeOffset Date { get; } = date;
        public string Author { get; } = author;
        public string Description { get; } = description;

        public override bool Equals(object obj)
        {
            // An argument that is not a ChangesInfo becomes null through the as-cast and so
            // compares unequal.
            return Equals(obj as ChangesInfo);
        }

        private bool Equals(ChangesInfo other)
        {
            if (other is null)
                return false;

            return Date.Equals(other.Date)
                && Author == other.Author
                && Description == other.Description;
        }

        public override int GetHashCode()
        {
            // Multiplying by 397 before each XOR mixes the three field hashes so that the order of
            // the fields matters.
            return (Date.GetHashCode() * 397 ^ (Author != null ? Author.GetHashCode() : 0)) * 397 ^ (Description != null ? Description.GetHashCode() : 0);
        }
    }
}
