using System.Reflection;
using GameOfLife2;
using Xunit;

// The grid, the forms and the Organisms share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameOfLife2.Tests
{
    /// <summary>Reaches the private handlers and fields that the forms wire up themselves.</summary>
    internal static class Access
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Any).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, Any).Invoke(target, args);
        }

        public static Organism Cell(Environment grid, int x, int y)
        {
            return Get<Organism[][]>(grid, "grid")[x][y];
        }

        /// <summary>Every cell as '.' when dead, else its stage, or 's' when sick.</summary>
        public static string Snapshot(Environment grid)
        {
            var text = new System.Text.StringBuilder();
            foreach (Organism[] row in Get<Organism[][]>(grid, "grid"))
                foreach (Organism cell in row)
                    text.Append(!cell.getAlive() ? '.' : cell.getSick() ? 's' : (char)('0' + cell.getLifeStage()));
            return text.ToString();
        }
    }
}
