global using Asp.Versioning.Conventions;
