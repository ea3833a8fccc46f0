// Lets the test project (assembly Tests) reach the internal document classes it checks.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
