namespace Dapper.Contrib.Extensions { }
