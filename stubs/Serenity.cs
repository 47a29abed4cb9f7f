// Stand-in for the Serenity library, which can't be had here: nothing of it is called,
// so an empty namespace lets the `using Serenity;` compile.
namespace Serenity { }
