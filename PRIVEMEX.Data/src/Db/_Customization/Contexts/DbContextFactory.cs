/*
 * Builds a DbContext of any type by reflection, taking the database name from the context type
 * through DatabaseName.GetName. When the static ConfigureProvider hook is set, it replaces the SQL
 * Server setup entirely, and commandTimeout then has no effect. Executed commands are logged at
 * Information level either way.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Logging;

namespace PRIVEMEX.Data.Db._Customization.Contexts;

public static class DbContextFactory
{
	/// <summary>
	/// When set, configures the provider in place of SQL Server, given the database's name.
	/// </summary>
	public static Action<DbContextOptionsBuilder, string> ConfigureProvider { get; set; }

	public static TContext NewContext<TContext>(int commandTimeout = 300) where TContext : DbContext
	{
		var optionsBuilder = new DbContextOptionsBuilder<TContext>();
		if (ConfigureProvider != null)
			ConfigureProvider(optionsBuilder, DatabaseName.GetName<TContext>());
		else
		optionsBuilder.UseSqlServer(DbUtil.GetConnectionString(DatabaseName.GetName<TContext>()), sqlServerOptions =>
		{
			// Up to four retries on transient failures, with each delay capped at ten seconds;
			// null adds no extra error numbers.
			sqlServerOptions.EnableRetryOnFailure(4, TimeSpan.FromSeconds(10), null);
			sqlServerOptions.CommandTimeout(commandTimeout);
		});

		optionsBuilder.ConfigureWarnings(c =>
		{
			c.Log((RelationalEventId.CommandExecuted, LogLevel.Information));
		});

		// TContext needs a public constructor accepting these options, or CreateInstance throws
		// MissingMethodException.
		return (TContext)Activator.CreateInstance(typeof(TContext), optionsBuilder.Options);
	}
}
