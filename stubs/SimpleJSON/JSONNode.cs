// Stand-in for SimpleJSON's JSONNode: Parse, the string indexer and Value, parsed by System.Text.Json.
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly JsonNode node;

        JSONNode(JsonNode node)
        {
            this.node = node;
        }

        public static JSONNode Parse(string aJSON)
        {
            return new JSONNode(JsonNode.Parse(aJSON));
        }

        public JSONNode this[string key]
        {
            get
            {
                JsonNode child = null;
                if (node is JsonObject obj)
                    obj.TryGetPropertyValue(key, out child);
                return new JSONNode(child);
            }
        }

        public string Value
        {
            get
            {
                if (node == null)
                    return "";
                if (node is JsonValue v && v.TryGetValue(out string s))
                    return s;
                // Objects and arrays give their JSON text here; SimpleJSON gives an empty string.
                return node.ToJsonString();
            }
        }
    }
}
