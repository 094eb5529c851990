/*
 * Checks two model behaviours. AppSession.SetData takes the passed result and log lists as the
 * same objects and sets LastUpdate to the current UTC time, while Targets and JmlInsert keep their
 * values. DalneVexUser reads a site JSON reply through Newtonsoft.Json.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Xunit;

namespace Obsalin.Tests
{
    public class ModelTests
    {
        [Fact]
        public void SetDataKeepsThePassedListsAndMovesLastUpdateOn()
        {
            var session = new AppSession("DalneVex", "DalneVex", new AppSettings());
            var targets = session.Targets;
            targets.Add(new LeadTarget());
            session.JmlInsert = 2;
            // An earlier fixed UTC time, so the range check below passes only if SetData moved
            // LastUpdate.
            session.LastUpdate = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            var results = new List<Lead> { new Lead() };
            var logs = new List<Log>();
            DateTime before = DateTime.UtcNow;

            session.SetData(results, logs);

            Assert.Same(results, session.Results);
            Assert.Same(logs, session.Logs);
            // The range is bounded by UtcNow readings taken before and after the call.
            Assert.InRange(session.LastUpdate, before, DateTime.UtcNow);
            Assert.Same(targets, session.Targets);
            Assert.Single(session.Targets);
            Assert.Equal(2, session.JmlInsert);
        }

        [Fact]
        public void SiteUserJsonDeserialises()
        {
            string json = "{\"data\":{\"id\":42,\"name\":\"Ann\",\"phone\":\"+37477000000\",\"has_phone\":true,"
                + "\"is_business\":true,\"images\":[{},{}],\"showroom_address\":{},\"locations\":[]}}";

            DalneVexUser user = JsonConvert.DeserializeObject<DalneVexUser>(json);

            Assert.Equal(42, user.data.id);
            Assert.Equal("Ann", user.data.name);
            Assert.Equal("+37477000000", user.data.phone);
            Assert.True(user.data.has_phone);
            Assert.True(user.data.is_business);
            // images holds two empty objects, so the array length is 2. showroom_address given as
            // {} must still produce an object, not null.
            Assert.Equal(2, user.data.images.Length);
            Assert.NotNull(user.data.showroom_address);
        }
    }
}
