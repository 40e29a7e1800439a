// Stand-in for the game server: its operator's console, through which another player the server holds acts as its
// client would, or which the operator looks into. A line is "<nickname or name> <verb> [argument]"; each part of the game
// adds the verbs it answers.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class Operator
    {
        // Makes the account act on the argument; returns what happened, for the operator.
        public delegate string Verb(long actorId, string argument);

        readonly GameState state;
        readonly Dictionary<string, Verb> verbs = new Dictionary<string, Verb>();

        public Operator(GameState state)
        {
            this.state = state;
        }

        public void Add(string name, Verb verb)
        {
            verbs[name] = verb;
        }

        public string Run(string line)
        {
            string[] words = (line ?? string.Empty).Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            Verb verb;
            if (words.Length < 2 || !verbs.TryGetValue(words[1], out verb))
            {
                return "usage: <nickname> " + string.Join("|", verbs.Keys) + " [argument]";
            }
            Account actor = state.Read(() => state.FindByNickname(words[0]) ?? state.FindByName(words[0]));
            if (actor == null)
            {
                return "no player " + words[0];
            }
            string reply = verb(actor.id, words.Length > 2 ? words[2].Trim() : string.Empty);
            Log.Write("operator", "{0}: {1}", line.Trim(), reply);
            return reply;
        }
    }
}
