/*
 * Holds one score entry with its date text, and compares entries by score alone.
 */
using System;

class points : IComparable<points>
{

    public float score { get; set; }
    public string datetime { get; set; }

	public points (float score,string datetime)
    {
        this.score = score;
        this.datetime = datetime;
    }

    public int CompareTo(points other)
    {
        // This is an ascending float comparison, so sorting puts the lowest score first.
        return (score.CompareTo(other.score));
    }
    public string scoreLine(points entry)
    {
        // Formats the entry passed in, not this one: datetime d with score 12 gives "d  12".
        return entry.datetime + "  " + entry.score;
    }
}
