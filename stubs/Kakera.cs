// Stand-in for the Kakera plugin namespace: the scripts only write `using Kakera;`.
namespace Kakera { }
