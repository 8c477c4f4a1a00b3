/*
 * Model-building options for TestRoom that only forward the table prefix and schema to ABP's base
 * options.
 */
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Zalvotia.Ics.TestRoom.EntityFrameworkCore;

public class TestRoomModelBuilderConfigurationOptions : AbpModelBuilderConfigurationOptions
{
    /// <summary>
    /// Defaults are an empty prefix and a null schema, which leaves the database provider's default
    /// schema in use.
    /// </summary>
    public TestRoomModelBuilderConfigurationOptions(
        string tablePrefix = "",
        string schema = null)
        : base(
            tablePrefix,
            schema)
    {
        
    }
}
