// Stand-in for the SimpleJSON library: InAppController imports its namespace and calls nothing in it.
namespace SimpleJSON { }
