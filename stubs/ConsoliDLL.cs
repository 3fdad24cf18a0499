// Stand-in for the ConsoliDLL ad SDK, whose namespace GameManager imports and calls nothing in.
namespace ConsoliDLL { }
